/*
 * Builds a list of the domain's loaded assemblies plus, recursively, every assembly they
 * reference, skipping a fixed set of simple names. FindTypeInDomain then searches that list by
 * full type name. It returns the match from the first assembly in list order, or null when no
 * assembly has the type.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System;

namespace Dortario.Framework
{
    public static class AssemblyUtils
    {
        /// <summary>
        /// Matched against AssemblyName.Name with the default case-sensitive string comparison. A
        /// listed name is neither loaded nor walked.
        /// </summary>
        private static HashSet<string> sKipAssemblyName = new HashSet<string>()
        {
            "WinPlayerBuildProgram.Data",
            "MacOSCodeSigning",             
            "MacStandalonePlayerBuildProgram.Data",
            "AndroidPlayerBuildProgram.Data",
            "NiceIO",
            "IOSCommonPlayerBuildProgram.Data",
        };

        /// <summary>
        /// Walks each loaded assembly's references depth-first. The returned list holds the loaded
        /// assemblies and the ones they reference, each one once.
        /// </summary>
        public static List<Assembly> GetReferanceAssemblies(AppDomain domain) // AppDomain.CurrentDomain
        {
            // Loads each reference by simple name and recurses only when that assembly is new to
            // the list. An assembly reached by two paths is therefore walked once, and reference
            // cycles end.
            void GetReferanceAssemblies(Assembly assembly, List<Assembly> list)
            {
                AssemblyName[] names = assembly.GetReferencedAssemblies();
                foreach (var name in names)
                {
                    if (!sKipAssemblyName.Contains(name.Name))
                    {
                        Assembly ass = Assembly.Load(name.Name);
                        if (!list.Contains(ass))
                        {
                            list.Add(ass);
                            GetReferanceAssemblies(ass, list);
                        }
                    }
                }
            }

            List<Assembly> rtn = new List<Assembly>();
            var assmalbys = domain.GetAssemblies();
            foreach( var assembly in assmalbys )
            {
                if (!rtn.Contains(assembly))
                {
                    rtn.Add(assembly);
                }
                // Runs even for an assembly that was already added as another's reference. Its
                // references were added when it was first walked, so nothing new appears.
                GetReferanceAssemblies(assembly, rtn);
            }
            return rtn;
        }
        /// <summary>
        /// 使用了没有的类型 Unable to find method ...
        /// </summary>
        /// <param name="domain"></param>
        /// <param name="typeName"></param>
        /// <returns></returns>
        public static System.Type FindTypeInDomain(AppDomain domain, string typeName)
        {
            // The whole reference walk is redone on every call. Assembly.GetType returns null for
            // an absent name, so the loop simply moves on to the next assembly.
            List<Assembly> rtn = GetReferanceAssemblies(domain);
            foreach(var assembly in rtn)
            {
                Type type = assembly.GetType(typeName);
                if(type != null)
                {
                    return type;
                }
            }
            return null;
        } 
    }
}

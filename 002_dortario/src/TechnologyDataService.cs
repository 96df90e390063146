/*
 * Reads and raises technology buff levels in the wrapped data's map, keyed by each enum's integer
 * value.
 */
using System.Collections.Generic;
using Dortario.PB;

public class TechnologyDataService
{
    
    private readonly TechnologyData m_Data;

    public TechnologyDataService(TechnologyData d)
    {
        m_Data = d;
    }

    public int GetLvl(TechnologyBuffEnum Id)
    {
        return m_Data.BuffLvl.GetValueOrDefault((int)Id);
    }

    public void AddLvl(TechnologyBuffEnum Id,int deltaValue=1)
    {
        // Seeding 0 lets the first increment of a new key work.
        m_Data.BuffLvl.TryAdd((int)Id, 0);
        m_Data.BuffLvl[(int)Id]+=deltaValue;
    }
}

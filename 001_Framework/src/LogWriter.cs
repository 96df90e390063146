/*
 * Writes log messages to the Unity console, to a per-day text file under the persistent data path,
 * or to both. Each WriteLog call runs Write asynchronously through a stored delegate, and a static
 * lock serializes writes. The constructor opens the file stream that Write and Release use.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// 日志记录
/// </summary>
public class LogWriter
{
    // Path + FileName
    private string _logFilePath;

    private FileStream _fs;

    private StreamWriter _sw;

    private Action<string, E_LogLevel, bool, bool> _logWriter;

    private string _logPath = Application.persistentDataPath + "/Log/";

    private string _logFileName = "Log_{0}.txt";

    // 异步写日志时进行加锁操作
    private static readonly object _locker = new object();

    /// <summary>
    /// 构造函数
    /// </summary>
    public LogWriter()
    {
        if (!Directory.Exists(_logPath))
        {
            Directory.CreateDirectory(_logPath);
        }

        // The day formatted as yyyyMMdd replaces {0}, giving a name such as Log_<yyyyMMdd>.txt, so
        // entries from one day share a file.
        _logFilePath = _logPath + string.Format(_logFileName, DateTime.Today.ToString("yyyyMMdd"));

        try
        {
            _logWriter = Write;

            // Append keeps earlier entries from the same day, and FileShare.ReadWrite lets other
            // handles read or write the file while it is open.
            _fs = new FileStream(_logFilePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            _sw = new StreamWriter(_fs);
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
    }

    /// <summary>
    /// 释放资源
    /// </summary>
    public void Release()
    {
        // Uses the same lock as Write, so the streams are not closed while a line is being
        // written.
        lock (_locker)
        {
            if (null != _sw)
            {
                _sw.Close();
                _sw.Dispose();
            }

            if (null != _fs)
            {
                _fs.Close();
                _fs.Dispose();
            }
        }
    }

    /// <summary>
    /// 写日志
    /// </summary>
    /// <param name="msg">日志内容</param>
    /// <param name="level">日志级别</param>
    /// <param name="writeEditorLog">是否在编辑器输出</param>
    /// <param name="writeFile">是否输出日志文件</param>
    public void WriteLog(string msg, E_LogLevel level, bool writeEditorLog, bool writeFile)
    {
        // BeginInvoke queues Write on a thread-pool thread and returns at once, so the caller
        // never waits for console or file output.
        _logWriter.BeginInvoke(msg, level, writeEditorLog, writeFile, null, null);
    }

    /// <summary>
    /// 写日志
    /// </summary>
    /// <param name="msg">日志内容</param>
    /// <param name="level">日志级别</param>
    /// <param name="writeEditorLog">是否在编辑器输出</param>
    /// <param name="writeFile">是否输出日志文件</param>
    private void Write(string msg, E_LogLevel level, bool writeEditorLog, bool writeFile)
    {
        // The lock is static, so it is shared by every LogWriter instance.
        lock (_locker)
        {
            try
            {
                if (writeEditorLog)
                {
                    switch (level)
                    {
                        case E_LogLevel.DEBUG:
                        case E_LogLevel.INFO:
                            Debug.Log(msg);
                            break;
                        case E_LogLevel.WARNING:
                            Debug.LogWarning(msg);
                            break;
                        case E_LogLevel.ERROR:
                        case E_LogLevel.EXCEPTION:
                        case E_LogLevel.CRITICAL:
                            Debug.LogError(msg);
                            break;
                        default:
                            break;
                    }
                }

                // _sw stays null if opening the file failed in the constructor, and file output is
                // then skipped.
                if ((null != _sw) && writeFile)
                {
                    _sw.WriteLine(msg);
                    // Flushing after every line puts each entry on disk even if Release is never
                    // called.
                    _sw.Flush();
                }
            }
            catch (Exception e)
            {
                // Exceptions are caught here because no EndInvoke is called, so an exception
                // thrown on the async call would never reach the caller.
                Debug.LogError(e.Message);
            }
        }
    }
}

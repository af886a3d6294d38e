/*
 * Writes a UTF-16 text log through one shared instance. Create rotates earlier logs in the Logs
 * folder under the directory Module1.DRAppDataDirectory returns, opens a fresh .1.log and writes a
 * header. Append adds timestamped lines, and CloseLog releases the stream. Create must run first,
 * because Append and Flush skip the file while the stream is null. Errors in Create and Append are
 * printed to the console instead of being thrown.
 */
using System;
using System.IO;
using System.Text;

class DRLog
{
	public static DRLog Log
	{
		get
        {
            return m_instance;
        }
	}

	public void Create(string appName)
	{
		try 
		{
            string dir = Path.Combine(Module1.DRAppDataDirectory(), @"RalleNia\Logs");
			if(!Directory.Exists(dir))
            {
				Directory.CreateDirectory(dir);
            }
            
			// Rotate log files
			string logName = dir + @"\" + appName + ".1.log";
			// Rotation runs only when a .1.log exists. The .5 file is deleted first, then files
			// move 4→5, 3→4, 2→3 and 1→2, in descending order so no move targets a file still
			// present. For example, with .1 and .2 present, .2 becomes .3 and then .1 becomes .2.
			if(File.Exists(logName))
			{
				string oldestLogName = dir + @"\" + appName + ".5.log";
				if(File.Exists(oldestLogName)) { File.Delete(oldestLogName); }

                for(int i = 4; i >= 1; --i)
				{
					string oldLogName = string.Format(@"{0}\{1}.{2}.log", dir, appName, i);
					if(File.Exists(oldLogName))
					{
						string newLogName = string.Format(@"{0}\{1}.{2}.log", dir, appName, i + 1);
						File.Move(oldLogName, newLogName);
					}
				}
			}
			
			// FileMode.Create truncates any leftover .1.log, and FileShare.ReadWrite lets other
			// readers open the log while it is held.
			fileStream = new FileStream(logName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
			
			UnicodeEncoding ue = new UnicodeEncoding();
			
			DateTime t = DateTime.Now;
			System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
			string s = string.Format("Log started: {0}\r\nVersion: {1}\r\nPath: {2}\r\nSystem: {3}\r\n",
			                         t.ToString(), asm.GetName().Version,
			                         asm.Location, System.Environment.OSVersion.VersionString);
			fileStream.Write(ue.GetBytes(s), 0, ue.GetByteCount(s));
			fileStream.Flush();
		}
		catch (Exception ex)
		{
			Console.WriteLine(string.Format("Error creating log - {0}", ex.Message));
		}
	}

	public void Append(string logLine)
	{
		try
		{
			UnicodeEncoding ue = new UnicodeEncoding();
			DateTime t = DateTime.Now;
			string s = string.Format("{0} - {1}\r\n", t.ToString(), logLine);
			if(fileStream != null)
			{
				fileStream.Write(ue.GetBytes(s), 0, ue.GetByteCount(s));
			}
			
			// Lines of 250 characters or more stay buffered until a later short line or an
			// explicit Flush. A null logLine is still written, then throws here and is reported to
			// the console.
			if(logLine.Length < 250)
			{
				Flush();
			}
		}
		catch(Exception ex)
		{
			Console.WriteLine(string.Format("Error appending log - {0}", ex.Message));
		}
	}

	public void Flush()
	{
		if(fileStream != null) { fileStream.Flush(); }		
	}
	
	/// <summary>
	/// Once closed, fileStream is null, so later Append calls write nothing until Create opens a
	/// new log.
	/// </summary>
	public void CloseLog()
	{
		if(fileStream != null)
		{
			fileStream.Close();
			fileStream = null;
		}
	}

    private DRLog(DRLog copy)
    {
        throw new System.InvalidOperationException("singleton cannot be copy-constructed");
    }

    // make ctor private
    private DRLog() {}


    /// <summary>
    /// The private constructors leave this as the only instance reached through Log.
    /// </summary>
    static readonly DRLog m_instance = new DRLog();
    private FileStream fileStream;
}

using PostHaste;
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

internal class Module1
{
	///<summary>DRCopyItem</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool DRCopyItem(string source, string dest)
	{
		if (DRIsDirectory(source)) {
			return DRCopyDirectory(source, dest);
		}

		try {
			System.IO.File.Copy(source, dest);
			return true;
		}
		catch (Exception) {
			return false;
		}
	} //DRCopyItem

	///<summary>DRCopyDirectory</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool DRCopyDirectory(string source, string dest)
	{
		try {
			System.IO.Directory.CreateDirectory(dest);

			string[] directories = System.IO.Directory.GetDirectories(source);
			for (int i = 0; i < directories.Length; ++i) {
				if (!DRCopyDirectory(directories[i], System.IO.Path.Combine(dest, System.IO.Path.GetFileName(directories[i])))) {
					return false;
				}
			}

			string[] files = System.IO.Directory.GetFiles(source);
			for (int j = 0; j < files.Length; ++j) {
				System.IO.File.Copy(files[j], System.IO.Path.Combine(dest, System.IO.Path.GetFileName(files[j])));
			}
			return true;
		}
		catch (Exception) {
			return false;
		}
	} //DRCopyDirectory

	///<summary>DROpenInExplorer</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool DROpenInExplorer(string itemPath)
	{
		try {
			System.Diagnostics.Process.Start(itemPath);
			return true;
		}
		catch (Exception) {
			return false;
		}
	} //DROpenInExplorer

	///<summary>DRUniqueNameForFile</summary>
	internal static string DRUniqueNameForFile(string filename)
	{
		if (!System.IO.File.Exists(filename)) {
			return filename;
		}

		int i = 1;

		string uniqueName = filename;
		while (System.IO.File.Exists(uniqueName)) {
			i++;
			uniqueName = System.IO.Path.ChangeExtension(filename, null) + ' ' + i.ToString();
			if (System.IO.Path.HasExtension(filename)) {
				uniqueName = System.IO.Path.ChangeExtension(uniqueName, System.IO.Path.GetExtension(filename));
			}
		}
		
		return uniqueName;
	} //DRUniqueNameForFile

	///<summary>DRFilesMatchingWildcardPath</summary>
	internal static System.Collections.ArrayList DRFilesMatchingWildcardPath(string wildcardPath)
	{
		return DRFilesMatchingWildcardPathWithBase(wildcardPath, null);
	} //DRFilesMatchingWildcardPath

	///<summary>DRFilesMatchingWildcardPathWithBase</summary>
	internal static System.Collections.ArrayList DRFilesMatchingWildcardPathWithBase(string wildcardPath, string basePath)
	{
		System.Collections.ArrayList dRFilesMatchingWildcardPathResult = new System.Collections.ArrayList();
		string fullPath = wildcardPath;

		if (basePath != null) {
			fullPath = System.IO.Path.Combine(basePath, wildcardPath);
		}

		if (wildcardPath.IndexOf("*") == -1 && wildcardPath.IndexOf("?") == -1) {
			dRFilesMatchingWildcardPathResult.Add(fullPath);
			return dRFilesMatchingWildcardPathResult;
		}

		string[] array = wildcardPath.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
		System.Collections.ArrayList possiblePaths = new System.Collections.ArrayList();

		if (basePath != null) {
			possiblePaths.Add(basePath);
		}

		int num = array.Length;
		for(int i = 0; i < num; ++i) {
			string item = array[i];
			Debug.WriteLine(string.Format("item: {0}", item));
			System.Collections.ArrayList arrayList2 = new System.Collections.ArrayList();
			if (item.IndexOf("*") == -1 && item.IndexOf("?") == -1) {
				if (item.EndsWith(":")) {
					if (basePath != null) {
						arrayList2.Add(basePath);
					}
					else {
						arrayList2.Add(item + '\\');
					}
				}
				else {
					foreach (string tempItem in possiblePaths) {
						Debug.WriteLine(string.Format("tempitem: {0}", tempItem));
						if (DRPathItemExists(System.IO.Path.Combine(tempItem, item))) {
							arrayList2.Add(System.IO.Path.Combine(tempItem, item));
						}
					}
				}
			}
			else {
				foreach (string path2 in possiblePaths) {
					System.Diagnostics.Debug.WriteLine(string.Format("tempitem2: {0}", path2));
					if (DRPathItemExists(path2) && DRIsDirectory(path2)) {
						string[] files = System.IO.Directory.GetFiles(path2, item);
						int k = 0;
						while (k < files.Length) {
							string text4 = files[k];
							Debug.WriteLine(string.Format("file: {0}", text4));
							if (DRPathItemExists(System.IO.Path.Combine(path2, System.IO.Path.GetFileName(text4)))) {
								arrayList2.Add(System.IO.Path.Combine(path2, System.IO.Path.GetFileName(text4)));
							}
							++k;
						}
						string[] array4 = System.IO.Directory.GetDirectories(path2, item);
						int num2 = 0;
						while (num2 < array4.Length) {
							string text5 = array4[num2];
							Debug.WriteLine(string.Format("dir: {0}", text5));
							if (DRPathItemExists(System.IO.Path.Combine(path2, System.IO.Path.GetFileName(text5)))) {
								arrayList2.Add(System.IO.Path.Combine(path2, System.IO.Path.GetFileName(text5)));
							}
							++num2;
						}
					}
				}
			}
			possiblePaths = arrayList2;
		}
		return possiblePaths;
	} //DRFilesMatchingWildcardPathWithBase

	///<summary>DRUniqueNameForDirectory</summary>
	internal static string DRUniqueNameForDirectory(string filename)
	{
		if (!System.IO.Directory.Exists(filename)) {
			return filename;
		}

		int i = 1;

		string uniqueName = filename;
		while (System.IO.Directory.Exists(uniqueName)) {
			i++;
			uniqueName = System.IO.Path.ChangeExtension(filename, null) + ' ' + i.ToString();
			if (System.IO.Path.HasExtension(filename)) {
				uniqueName = System.IO.Path.ChangeExtension(uniqueName, System.IO.Path.GetExtension(filename));
			}
		}
		
		return uniqueName;
	} //DRUniqueNameForDirectory

	///<summary>DRIsDirectory</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool DRIsDirectory(string itemPath)
	{
		bool result;
		try {
			result = ((System.IO.File.GetAttributes(itemPath) & FileAttributes.Directory) == FileAttributes.Directory);
		}
		catch(Exception) {
			result = false;
		}
		return result;
	} //DRIsDirectory

	///<summary>DRPathItemExists</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool DRPathItemExists(string itemPath)
	{
		if (DRIsDirectory(itemPath)) {
			return System.IO.Directory.Exists(itemPath);
		}

		return System.IO.File.Exists(itemPath);
	} //DRPathItemExists

	///<summary>DRRecycleDirectory</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool DRRecycleDirectory(string dirPath)
	{
		try {
			Microsoft.VisualBasic.FileIO.FileSystem.DeleteDirectory(dirPath, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin, Microsoft.VisualBasic.FileIO.UICancelOption.DoNothing);
			return true;
		}
		catch (Exception) {
			return false;
		}
	} //DRRecycleDirectory

	///<summary>DRRecycleFile</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool DRRecycleFile(string filePath)
	{
		try {
			Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(filePath, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin, Microsoft.VisualBasic.FileIO.UICancelOption.DoNothing);
			return true;
		}
		catch (Exception) {
			return false;
		}
	} //DRRecycleFile

	///<summary>DRFormatFileSize</summary>
	internal static string DRFormatFileSize(double filesize)
	{
		if (filesize < 1024.0) {
			return filesize.ToString() + " B";
		}

		if (filesize < 1048576.0) {
			return Math.Round(filesize / 1024.0, 2).ToString() + " KB";
		}

		if (filesize < 1073741824.0) {
			return Math.Round(filesize / 1024.0 / 1024.0, 2).ToString() + " MB";
		}

		if (filesize < 1099511627776.0) {
			return Math.Round(filesize / 1024.0 / 1024.0 / 1024.0, 2).ToString() + " GB";
		}

		return Math.Round(filesize / 1024.0 / 1024.0 / 1024.0 / 1024.0, 2).ToString() + " TB";
	} //DRFormatFileSize

	///<summary>DRSanitizeFilename</summary>
	internal static string DRSanitizeFilename(string filename)
	{
		filename = filename.Replace("?", "");
		filename = filename.Replace("/", "");
		filename = filename.Replace("*", "");
		filename = filename.Replace("\"", "");
		filename = filename.Replace("<", "");
		filename = filename.Replace("|", "");
		return filename.Replace(">", "");
	} //DRSanitizeFilename

	///<summary>DRStripInvalidFileChars</summary>
	internal static string DRStripInvalidFileChars(string filename)
	{
		filename = DRSanitizeFilename(filename);
		filename = filename.Replace("\\", "");
		return filename.Replace(":", "");
	} //DRStripInvalidFileChars

	///<summary>DRDocumentsDirectory</summary>
	internal static string DRDocumentsDirectory()
	{
		return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
	} //DRDocumentsDirectory

	///<summary>DRDesktopDirectory</summary>
	internal static string DRDesktopDirectory()
	{
		return Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
	} //DRDesktopDirectory

	///<summary>DRAppDataDirectory</summary>
	internal static string DRAppDataDirectory()
	{
		return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
	} //DRAppDataDirectory

	///<summary>DRProgramFilesDirectory</summary>
	internal static string DRProgramFilesDirectory()
	{
		string programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
		if (programFiles.Length == 0) {
			return AppDomain.CurrentDomain.BaseDirectory;
		}

		return programFiles;
	} //DRProgramFilesDirectory

	///<summary>DRPublicDocumentsDirectory</summary>
	internal static string DRPublicDocumentsDirectory()
	{
		return Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
	} //DRPublicDocumentsDirectory

	///<summary>populateParameters</summary>
	internal static DRParameter[] populateParameters([MarshalAs(UnmanagedType.U1)] bool startup)
	{
		DRParameter[] parameters;
		RegistryKey p = Registry.CurrentUser.CreateSubKey("Software\\RalleNia\\Post Haste\\Parameters");

		if (p.SubKeyCount == 0) {
			setupDefaultParameters();
			p = Registry.CurrentUser.CreateSubKey("Software\\RalleNia\\Post Haste\\Parameters");
		}

		parameters = new DRParameter[p.SubKeyCount];
		string[] paramKeyStrings = p.GetSubKeyNames();
		Array.Sort(paramKeyStrings);

		int i = 0;
		foreach (string paramKeyString in paramKeyStrings) {
			RegistryKey paramKey = p.OpenSubKey(paramKeyString);

			parameters[i] = new DRParameter();

			parameters[i].name = paramKey.GetValue("name", "Unknown").ToString();
			parameters[i].value = paramKey.GetValue("value", "").ToString();
			parameters[i].type = (int)paramKey.GetValue("type", (int)DRParameter.DRParameterType.typeManual);
			parameters[i].defaultVal = paramKey.GetValue("defaultVal", "").ToString();
			parameters[i].folderBreak = Convert.ToBoolean(paramKey.GetValue("folderBreak", false));
			parameters[i].historyEnabled = Convert.ToBoolean(paramKey.GetValue("historyEnabled", false));
			parameters[i].historyItems = (string[])paramKey.GetValue("history", null);
			parameters[i].useInPath = Convert.ToBoolean(paramKey.GetValue("useInPath", true));
			parameters[i].locked = Convert.ToBoolean(paramKey.GetValue("locked", false));
			parameters[i].cannotBeEmpty = Convert.ToBoolean(paramKey.GetValue("cannotBeEmpty", false));
			parameters[i].prefix = paramKey.GetValue("prefix", "").ToString();
			parameters[i].suffix = paramKey.GetValue("suffix", "").ToString();

			if (startup) {
				if (!parameters[i].historyEnabled && parameters[i].type != (int)DRParameter.DRParameterType.typeIncremental && parameters[i].type != (int)DRParameter.DRParameterType.typeCounter && parameters[i].value.Length > 0) {
					parameters[i].value = parameters[i].defaultVal;
				}
			}
			
			paramKey.Close();
			++i;
		}

		p.Close();
		return parameters;
	} //populateParameters

	///<summary>renumberParameters</summary>
	internal static void renumberParameters()
	{
		renumberParameters(populateParameters(false));
	} //renumberParameters

	///<summary>renumberParameters</summary>
	internal static void renumberParameters(DRParameter[] parameters)
	{
		RegistryKey p = Registry.CurrentUser.CreateSubKey("Software\\RalleNia\\Post Haste\\Parameters");
		string[] subKeyNames = p.GetSubKeyNames();

		for (int i = 0; i < subKeyNames.Length; ++i) {
			p.DeleteSubKey(subKeyNames[i]);
		}

		for (int j = 0; j < parameters.Length; ++j) {
			string text2 = string.Format("{0}", j + 1);
			string text3;
			if (text2.Length < 4) {
				text3 = text2.PadLeft(4, '0');
			}
			else {
				text3 = text2;
			}

			if (text3 != null) {
				RegistryKey registryKey = p.CreateSubKey(text3);
				parameters[j].SaveSettings(registryKey);
				registryKey.Close();
			}
		}

		p.Close();
	} //renumberParameters

	///<summary>removeParameterAtIndex</summary>
	internal static void removeParameterAtIndex(int paramIndex)
	{
		RegistryKey p = Registry.CurrentUser.CreateSubKey("Software\\RalleNia\\Post Haste\\Parameters");
		string[] parameters = p.GetSubKeyNames();
		Array.Sort(parameters);
		if (paramIndex >= 0 && parameters.Length > paramIndex) {
			p.DeleteSubKeyTree(parameters[paramIndex], false);
			renumberParameters(populateParameters(false));
		}

		p.Close();
	} //removeParameterAtIndex

	///<summary>setupDefaultParameters</summary>
	internal static void setupDefaultParameters()
	{
		RegistryKey p = Registry.CurrentUser.CreateSubKey("Software\\RalleNia\\Post Haste\\Parameters");
		string[] parameters = p.GetSubKeyNames();
		for (int j = 0; j < parameters.Length; ++j) {
			p.DeleteSubKey(parameters[j]);
		}

		RegistryKey p3 = p.CreateSubKey("0001");
		p3.SetValue("name", "Project Number");
		p3.SetValue("value", "0001");
		p3.SetValue("defaultVal", "0001");
		p3.SetValue("type", (int)DRParameter.DRParameterType.typeIncremental);
		p3.Close();

		RegistryKey p2 = p.CreateSubKey("0002");
		p2.SetValue("name", "Client");
		p2.SetValue("value", "Client");
		p2.SetValue("defaultVal", "Client");
		p2.SetValue("type", (int)DRParameter.DRParameterType.typeManual);
		p2.SetValue("historyEnabled", true);
		p2.Close();

		RegistryKey p1 = p.CreateSubKey("0003");
		p1.SetValue("name", "Project Name");
		p1.SetValue("value", "Project");
		p1.SetValue("defaultVal", "Project");
		p1.SetValue("type", (int)DRParameter.DRParameterType.typeManual);
		p1.SetValue("historyEnabled", true);
		p1.Close();

		DateTime now = DateTime.Now;
		RegistryKey p4 = p.CreateSubKey("0004");
		p4.SetValue("name", "Date");
		p4.SetValue("value", now.ToString("yyyy-MM-dd"));
		p4.SetValue("defaultVal", "");
		p4.SetValue("type", (int)DRParameter.DRParameterType.typeDate);
		p4.Close();

		RegistryKey p5 = p.CreateSubKey("0005");
		p5.SetValue("name", "User");
		p5.SetValue("value", Environment.UserName);
		p5.SetValue("defaultVal", Environment.UserName);
		p5.SetValue("type", (int)DRParameter.DRParameterType.typeUser);
		p5.Close();

		p.Close();
	} //setupDefaultParameters

	///<summary>filenameFromParameters</summary>
	internal static string filenameFromParameters()
	{
		string filenameString;
		DRParameter[] parameters = populateParameters(false);
		RegistryKey regKey = Registry.CurrentUser.CreateSubKey("Software\\RalleNia\\Post Haste");
		bool strictNaming = System.Convert.ToBoolean(regKey.GetValue("strictNaming", 0));
		string separatorChar = regKey.GetValue("separatorChar", "_").ToString();

		if (separatorChar == null) {
			separatorChar = "";
		}

		regKey.Close();
		string finalpath = "";
		bool breakSet = false;

		for (int i = 0; i < parameters.Length; ++i) {
			filenameString = parameters[i].value;
			filenameString = DRReplaceVariablesInString(filenameString, parameters);

			if (parameters[i].prefix != "" && filenameString != "") {
				filenameString = DRReplaceVariablesInString(parameters[i].prefix, parameters) + filenameString;
			}

			if (parameters[i].suffix != "" && filenameString != "") {
				filenameString = filenameString + DRReplaceVariablesInString(parameters[i].suffix, parameters);
			}

			if (parameters[i].useInPath) {
				if (strictNaming) {
					StringBuilder stringBuilder = new StringBuilder();
					for (int j = 0; j < filenameString.Length; ++j) {
						char charAtIndex = filenameString[j];
						if (char.IsLetterOrDigit(charAtIndex) || charAtIndex.Equals('_') || charAtIndex.Equals('-')) {
							stringBuilder.Append(charAtIndex);
						}
					}
					filenameString = stringBuilder.ToString();
				}

				filenameString = DRStripInvalidFileChars(filenameString);
				if (filenameString.Length <= 0) {
					if (parameters[i].folderBreak) {
						breakSet = true;
					}
				}
				else {
					if (finalpath.Length > 0) {
						if (!parameters[i].folderBreak && !breakSet) {
							finalpath += separatorChar;
						}
						else {
							finalpath += "\\";
						}
					}
					breakSet = false;
					finalpath += filenameString;
				}
			}
		}

		return finalpath;
	} //filenameFromParameters

	///<summary>postHasteTemplates</summary>
	internal static string[] postHasteTemplates()
	{
		if (!Directory.Exists(DRPostHasteTemplateFolder())) {
			return null;
		}

		string[] templates = Directory.GetDirectories(DRPostHasteTemplateFolder(), "*.pht");
		Array.Sort(templates);
		return templates;
	} //postHasteTemplates

	///<summary>DRPostHasteTemplateFolder</summary>
	internal static string DRPostHasteTemplateFolder()
	{
		RegistryKey regKey = Registry.CurrentUser.CreateSubKey("Software\\RalleNia\\Post Haste");
		string templateDirectory = regKey.GetValue("templateDirectory", Path.Combine(DRDocumentsDirectory(), "RalleNia\\Post Haste\\Templates")).ToString();
		regKey.Close();
		return templateDirectory;
	} //DRPostHasteTemplateFolder

	///<summary>updateDynamicParameters</summary>
	internal static void updateDynamicParameters()
	{
		RegistryKey w = Registry.CurrentUser.CreateSubKey("Software\\RalleNia\\Post Haste");
		RegistryKey registryKey = Registry.CurrentUser.CreateSubKey("Software\\RalleNia\\Post Haste\\Parameters");
		string[] subKeyNames = registryKey.GetSubKeyNames();
		for (int i = 0; i < subKeyNames.Length; ++i) {
			string keyName = subKeyNames[i];
			RegistryKey p = registryKey.OpenSubKey(keyName, true);
			int num = (int)p.GetValue("type", 0);
			if (num == (int)DRParameter.DRParameterType.typeDate) {
				DateTime now2 = DateTime.Now;
				string text = w.GetValue("dateFormat", "yyyy-MM-dd").ToString();
				if (text == null || text.Length == 0) {
					text = "yyyy-MM-dd";
				}

				try {
					p.SetValue("value", now2.ToString(text));
				}
				catch (Exception) {
					p.SetValue("value", now2.ToString("yyyy-MM-dd"));
				}
			}
			else if (num == (int)DRParameter.DRParameterType.typeUser) {
				p.SetValue("value", Environment.UserName);
			}
			p.Close();
		}

		registryKey.Close();
		w.Close();
	} //updateDynamicParameters

	///<summary>incrementParameters</summary>
	internal static void incrementParameters()
	{
		RegistryKey p = Registry.CurrentUser.CreateSubKey("Software\\RalleNia\\Post Haste\\Parameters");
		string[] subKeyNames = p.GetSubKeyNames();
		for (int i = 0; i < subKeyNames.Length; ++i) {
			RegistryKey registryKey = p.OpenSubKey(subKeyNames[i], true);
			int num = (int)registryKey.GetValue("type", 0);
			if (num == (int)DRParameter.DRParameterType.typeIncremental) {
				string text = DRAutoIncrementNumber(registryKey.GetValue("value", "").ToString());
				if (text != null && text.Length > 0) {
					registryKey.SetValue("value", text);
				}
			}
			registryKey.Close();
		}

		p.Close();
	} //incrementParameters

	///<summary>DRAutoIncrementNumber</summary>
	internal static string DRAutoIncrementNumber(string numString)
	{
		int num2;
		string text;
		int num = numString.Length;
		if (int.TryParse(numString, out num2)) {
			num2++;
			text = string.Format("{0}", num2);

			string result;
			if (num > text.Length) {
				result = text.PadLeft(num, '0');
			}
			else {
				result = text;
			}
			return result;
		}

		return numString;
	} //DRAutoIncrementNumber

	///<summary>DRPadNumberString</summary>
	internal static string DRPadNumberString(string numString, int padLength)
	{
		if (padLength > numString.Length) {
			return numString.PadLeft(padLength, '0');
		}

		return numString;
	} //DRPadNumberString

	///<summary>DRReplaceVariablesInString</summary>
	internal static string DRReplaceVariablesInString(string @string, DRParameter[] variables)
	{
		if (@string.Contains("[")) {
			int num = -1;
			string filepath = "";
			int num2 = @string.IndexOf("[");
			bool flag = true;
			if (num2 != -1) {
				do {
					if (filepath.Length > 0 && num != -1 && num2 > num) {
						filepath += @string.Substring(num + 1, num2 - num - 1);
					}
					num = @string.IndexOf("]", num2);
					if (num == -1) {
						num = @string.Length;
					}
					
					string text2 = @string.Substring(num2 + 1, num - num2 - 1);
					for (int i = 0; i < variables.Length; ++i) {
						DRParameter parameter = variables[i];
						if (parameter.name.ToLower() == text2.ToLower()) {
							if (parameter.value.Length > 0 || num2 > 0 || num < Path.GetFileNameWithoutExtension(@string).Length - 1) {
								if (num2 > 0 && filepath.Length == 0 && flag) {
									filepath = @string.Substring(0, num2);
								}
								filepath += parameter.value;
							}
						}
					}

					num2 = @string.IndexOf("[", num);
					flag = false;
				} while (num2 != -1);
			}
			if (filepath.Length <= 0 && num >= Path.GetFileNameWithoutExtension(@string).Length - 1) {
				return "";
			}
			if (num < @string.Length - 1) {
				filepath += @string.Substring(num + 1);
			}
			return filepath;
		}

		return @string;
	} //DRReplaceVariablesInString

	///<summary>DRCheckForUpdates</summary>
	internal static void DRCheckForUpdates([MarshalAs(UnmanagedType.U1)] bool userInitiated)
	{
		try {
			System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
			object[] attributes = asm.GetCustomAttributes(typeof(DRAppcastURLAttribute), false);
			if (attributes.Length == 0) {
				throw new Exception("no update feed address");
			}

			System.Xml.XmlDocument appcast = new System.Xml.XmlDocument();
			using (System.Net.WebClient client = new System.Net.WebClient()) {
				appcast.LoadXml(client.DownloadString(((DRAppcastURLAttribute)attributes[0]).Appcast));
			}

			Version newestVersion = null;
			string newestURL = null;
			foreach (System.Xml.XmlElement enclosure in appcast.SelectNodes("/rss/channel/item/enclosure")) {
				Version version = new Version(enclosure.GetAttribute("version", "http://www.andymatuschak.org/xml-namespaces/sparkle"));
				if (newestVersion == null || version > newestVersion) {
					newestVersion = version;
					newestURL = enclosure.GetAttribute("url");
				}
			}

			if (newestVersion == null) {
				throw new Exception("the update feed lists no version");
			}

			Version currentVersion = asm.GetName().Version;
			if (newestVersion > currentVersion) {
				if (MessageBox.Show(string.Format("Version {0} is available - you have version {1}. Would you like to download it now?", newestVersion, currentVersion), "Update available", MessageBoxButtons.YesNo) == DialogResult.Yes) {
					Process.Start(newestURL);
				}
			}
			else if (userInitiated) {
				MessageBox.Show(string.Format("You are running the latest version ({0}).", currentVersion), "No update available");
			}
		}
		catch (Exception ex) {
			DRLog.Log.Append(string.Format("Error checking for updates - {0}", ex.Message));
			Console.WriteLine(string.Format("Error checking for updates - {0}", ex.Message));
			if (userInitiated) {
				MessageBox.Show(string.Format("Error checking for updates - {0}", ex.Message));
			}
		}
	} //DRCheckForUpdates

	///<summary>Main</summary>
	[STAThread]
	internal static int Main(string[] args)
	{
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		if (Array.IndexOf(args, "-debug") == -1) {
			Application.ThreadException += new ThreadExceptionEventHandler(App.OnUnhandled);
		}

		Application.Run(new frmMain());
		return 0;
	} //Main
} //Module1

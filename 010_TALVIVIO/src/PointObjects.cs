/*
 * Builds a catalogue of DWG block files from the subfolders of the PointObjects and
 * SpecialPointObjects folders under the project's CD path, and keeps user-assigned IDs for them in
 * a settings file. Initialize must run first: it sets the folder and settings paths that
 * ReadSettings, LoadObjects and WriteSettings use, creates missing folders and records subfolder
 * names, then reads the settings and loads the files. Regular objects are keyed by ID in Objs:
 * each starts with a generated UnassignedID_ key, which is swapped for an ID from the settings.
 * Special objects are only listed. isValidId renames keys as IDs are edited, and WriteSettings
 * saves the pairing back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Quatania.ProjectManager;

namespace TALVIVIO
{ 
	public class PointObjects
	{
		public Dictionary<string, SinglePointObject> Objs
		{
            get { return objs; }
            set { objs = value; }
        }
		/// <summary>
		/// Feeds IDs that isValidId generates for empty input; starting at 1000000 keeps them apart
		/// from the indices LoadObjects counts from 0.
		/// </summary>
		private int counter = 1000000;//this is to increment the name of default id's, for each new item

		public List<string> SubFolders
		{
            get { return subFolders; }
            set { subFolders = value; }
        }
		public List<string> SpecialSubFolders
		{
			get { return specialSubFolders; }
			set { specialSubFolders = value; }
        }
		public List<SinglePointObject> SpecialObjs
		{
			get { return specialObjs; }
			set { specialObjs = value; }
        }
		private string settingFile = "";
		public const string DefaultIdPrefix = "UnassignedID_";
		private Dictionary<string, SinglePointObject> objs = new Dictionary<string, SinglePointObject>();
		//settings is a member to help initialize the objs list
		private Dictionary<string, string> settings = new Dictionary<string, string>();
		private List<string> subFolders = new List<string>();
		private List<string> specialSubFolders = new List<string>();
		private List<SinglePointObject> specialObjs = new List<SinglePointObject>();
		private string pathCD = "";
		private string pointObjectsFolder = ""; //blocks folder path
		private string specialPointObjectsFolder = ""; //special blocks folder path

		public int Initialize()//at start up
		{
			objs.Clear();
			pathCD = CDProjectManager.Utils().GetCDPath();
			settingFile = pathCD + "CDBIM\\PointObjects.set";
			pointObjectsFolder = pathCD + "CDBIM\\PointObjects\\";
			specialPointObjectsFolder = pathCD + "CDBIM\\SpecialPointObjects\\";

			if (!Directory.Exists(pointObjectsFolder))
			{
				Directory.CreateDirectory(pointObjectsFolder);
			}
			if (!Directory.Exists(specialPointObjectsFolder))
			{
				Directory.CreateDirectory(specialPointObjectsFolder);
			}
			//settings folder structure
			foreach(var dir in Directory.GetDirectories(pointObjectsFolder))
			{
				string dirName = Path.GetFileNameWithoutExtension(dir);
				subFolders.Add(dirName);//just add the folder name eg HVAC
            }
			//special point objects folder structure
			foreach (var dir in Directory.GetDirectories(specialPointObjectsFolder))
			{
				string dirName = Path.GetFileNameWithoutExtension(dir);
				SpecialSubFolders.Add(dirName);//just add the folder name eg HVAC
			}

			if (File.Exists(settingFile))//check only settings
				ReadSettings();
			return LoadObjects();
		}
		/// <summary>
		/// Reads lines of the form ID|uniqueName into settings. Lines that do not split into
		/// exactly two parts are skipped, and for a repeated ID only the first line counts. Returns
		/// 1 once the file has been read.
		/// </summary>
		public int ReadSettings()
		{
			int ret = 0;
			settings.Clear();
			StreamReader sr = new StreamReader(settingFile);
			if (sr != null)
			{
				while (!sr.EndOfStream)
				{
					string[] info = sr.ReadLine().Split(new string[] { "|" }, StringSplitOptions.None);
					if (info.Count() == 2 && !settings.ContainsKey(info[0]))
						settings.Add(info[0], info[1]);
				}
				sr.Close();
				ret = 1;
			}
			return ret;
		}
		/// <summary>
		/// Gives each .dwg file directly inside a PointObjects subfolder the key UnassignedID_0,
		/// UnassignedID_1 and so on, in enumeration order; files in the top folder itself are not
		/// read. It then renames keys from the settings: "P1|HVAC_Fan" moves the object for
		/// HVAC\Fan.dwg from its generated key to P1.
		/// </summary>
		public int LoadObjects()
		{
			List<string> objects = new List<string>();
			foreach (var dir in Directory.GetDirectories(pointObjectsFolder))
			{
				List<string> objectsSub = Directory.GetFiles(dir, "*.dwg", SearchOption.TopDirectoryOnly).ToList();
				objects.AddRange(objectsSub);
			}
			int counterL = 0;
			foreach (var obj in objects)
			{
				SinglePointObject singleObj = new SinglePointObject();
				singleObj.DwgFileName = obj;
				string folder = Path.GetDirectoryName(obj);
				singleObj.DwgFolderName = Path.GetFileNameWithoutExtension(folder);
				singleObj.BlkName = Path.GetFileNameWithoutExtension(obj);
				string keyname = DefaultIdPrefix + counterL++;
				objs.Add(keyname, singleObj);
			}
			//now change the element names from Default to what was read from the setting file
			foreach(var el_set in settings)
			{
				// Matching uses folder name plus block name, so the same block name in two folders
				// stays distinct.
				var el_objs = objs.FirstOrDefault(t => t.Value.GetUniqueName() == el_set.Value);

				if(el_objs.Value != null)
				{
					SinglePointObject so = new SinglePointObject();
					so = el_objs.Value;
					objs.Remove(el_objs.Key);					
					// If another object already holds this ID, this object gets the ID with "_1"
					// appended.
					if (objs.ContainsKey(el_set.Key))
						objs.Add(el_set.Key + "_1", so);//used case of ""DrainageOpening_Door.dwg" popped repeatedly 
					else
						objs.Add(el_set.Key, so);
				}
			}


			objects.Clear();
			//now do the same for Special Objects
			foreach (var dir in Directory.GetDirectories(specialPointObjectsFolder))
			{
				List<string> objectsSub = Directory.GetFiles(dir, "*.dwg", SearchOption.TopDirectoryOnly).ToList();
				objects.AddRange(objectsSub);
			}
			foreach (var obj in objects)
			{
				SinglePointObject singleObj = new SinglePointObject();
				singleObj.DwgFileName = obj;
				string folder = Path.GetDirectoryName(obj);
				singleObj.DwgFolderName = Path.GetFileNameWithoutExtension(folder);
				singleObj.BlkName = Path.GetFileNameWithoutExtension(obj);
				
				// Folder names are compared in lower case, so any capitalisation of these two
				// names marks the object TRAVERSINA; all others keep NONE.
				if(singleObj.DwgFolderName.ToLower() == "traversine ferroviarie" || singleObj.DwgFolderName.ToLower() == "rail sleepers")
					singleObj.SpecialType = SinglePointObject.SPECIAL_POINT_OBJ_TYPE.TRAVERSINA;

				SpecialObjs.Add(singleObj);
			}

			return 1;
		}
		public List<KeyValuePair<string, SinglePointObject>> GetFolderElements(string folder)
		{
			List<KeyValuePair<string, SinglePointObject>> folderElements = objs.Where(t => t.Value.DwgFolderName == folder).ToList() ;
			// An empty folder name returns every object instead of those in a folder named "".
			if (folder == "")
				folderElements = objs.ToList();
			return folderElements;
		}

		//for Special Point Objects
		public List<SinglePointObject> GetSpecialFolderElements(string folder)
		{
			// Unlike GetFolderElements, an empty folder name matches only objects whose folder
			// name is empty.
			return specialObjs.Where(t => t.DwgFolderName == folder).ToList(); 
		}

		//have used this delegate in ListViewEx through an ID column
		public bool isValidId(string id, string previous)
		{
			// Matches ListViewEx.IsValidIdDelegate. An empty ID is replaced by a generated one. An
			// ID already used as a key is rejected, and this includes an ID equal to previous.
			// Otherwise the object keyed by previous, if there is one, moves to the new key, and
			// true is returned even when previous matched nothing.
			if (id == "")
				id = PointObjects.DefaultIdPrefix + counter++;
			if (objs.Keys.Contains(id))
			{
				return false;
			}
			var currentElement = objs.FirstOrDefault(t => t.Key == previous);
			if(currentElement.Value != null)//just update the key
			{
				SinglePointObject so = new SinglePointObject();
				so = currentElement.Value;
				objs.Remove(previous);
				objs.Add(id, so);
			}
			return true;
		}
		/// <summary>
		/// Writes one ID|uniqueName line per object, in dictionary enumeration order. Generated
		/// keys are renumbered by position, so a third key of UnassignedID_1000000 is written as
		/// UnassignedID_2.
		/// </summary>
		public int WriteSettings()
		{
			int ret = 0;
			StreamWriter sw = new StreamWriter(settingFile);
			if (sw != null)
			{
				int i = 0;
				foreach (var key in objs.Keys)
				{
					//write a default ID if it was not set by user
					string ID = key;
					if (key.StartsWith("UnassignedID") || key == "")
						ID = DefaultIdPrefix + i;
					string settingString = ID + "|" + objs[key].GetUniqueName();
					sw.WriteLine(settingString);
					i++;
				}
				sw.Close();
				ret = 1;
			}
			return ret;
		}
	}

	/// <summary>
	/// Describes one block file: its full path, its block name, the name of its folder, and a
	/// special type that stays NONE unless LoadObjects marks it.
	/// </summary>
	public class SinglePointObject
	{
		public enum SPECIAL_POINT_OBJ_TYPE
		{
			NONE = 0,
			TRAVERSINA,
		}
		private string dwgFolderName = "";
		private string dwgFileName = "";
		private string blkName = "";
		public string DwgFileName
		{
			get { return dwgFileName; }
			set { dwgFileName = value; }
		}

		public string BlkName
		{
			get { return blkName; }
			set { blkName = value; }
		}

		public string DwgFolderName
		{
			get { return dwgFolderName; }
			set { dwgFolderName = value; }
		}

		private SPECIAL_POINT_OBJ_TYPE specialType;
		public SPECIAL_POINT_OBJ_TYPE SpecialType
		{
			get { return specialType; }
			set { specialType = value; }
        }


		/// <summary>
		/// Folder HVAC and block Fan give HVAC_Fan; this is the value stored in the settings file
		/// and matched by LoadObjects.
		/// </summary>
		public string GetUniqueName()
		{
			return dwgFolderName + "_" + blkName;
		}

	}
}

/*
 * Reads, writes and transforms swept section profiles, which are kept as text files in subfolders
 * of CDBIM\SweptSections under a given path. A profile file holds sub-sections. Each starts with
 * an Open, Closed or Hole marker line, followed by x;y point lines and an optional RefPtIndex line
 * with its index. The file ends with blocks for object type, classification and material.
 * LoadSection fills the three current section lists, and SaveSection, ReferenceCoordsToRefPoint
 * and DefineSubsections then work on them in place. ReadSwepFolderStructure sets Folder, so it
 * must run before AddSubFolder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using OxyPlot;
using System.Windows.Forms;

namespace TALVIVIO
{
	public class SweepSectionsIO
	{
		public string Folder { get; set; } = "";
		/// <summary>
		/// Maps each subfolder's full path to the full paths of all files directly inside it,
		/// whatever their extension.
		/// </summary>
		public Dictionary<string, List<string>> SwepFolderStructure { get; set; } = new Dictionary<string, List<string>>();
		public List<SubSection> CurrentMainOpenSections { get; set; } = new List<SubSection>();
		public List<SubSection> CurrentMainClosedSections { get; set; } = new List<SubSection>();
		public List<SubSection> CurrentHoleSections { get; set; } = new List<SubSection>();
		private const string openKey = "Open";
		private const string closedKey = "Closed";
		private const string holeKey = "Hole";
		private const string refptKey = "RefPtIndex";
		private const string objTypeKey = "ObjType";
		private const string objClassificationKey = "ObjClassification";
		private const string objMaterialKey = "ObjMaterial";

		/// <summary>
		/// Prefers the first closed section, then the first open one, and never picks a hole;
		/// SaveSection takes the object data from the section chosen here.
		/// </summary>
		public SubSection GetCurrentFirstValidSection()
		{
			if (CurrentMainClosedSections.Count > 0)
			{ 
				return CurrentMainClosedSections[0];
            }
			if (CurrentMainOpenSections.Count > 0)
			{
				return CurrentMainOpenSections[0];
			}
			return null;
		}

		/// <summary>
		/// Reroads folder structure from  ../CDBIM/SweptSections 
		/// </summary>
		/// <returns>1 if ok else 0</returns>
		public int ReadSwepFolderStructure(string pathCD)//loads the folder structure and files of a specific folder
		{
			Folder = pathCD + "CDBIM\\SweptSections\\";
			int result = 0;
			// Cleared before reading; if listing fails partway, the entries already added stay and
			// 0 is returned, as happens when the folder does not exist.
			SwepFolderStructure.Clear();
			try
			{
				Directory.GetDirectories(Folder).ToList().ForEach(t => 
				{ 
					List<string> files = Directory.GetFiles(t).ToList();
					SwepFolderStructure.Add(t, files);
				});				
				result = 1;
			}
			catch(Exception)
			{
				result = 0;
			}
			return result;
		}


		/// <summary>
		/// Which list the section being read belongs to; NONE until the first marker line.
		/// </summary>
		public enum STATE
		{
			NONE = 0,
			OPEN,
			CLOSED,
			HOLE
		}
		//When loading and saving, everything is in form of mm (i.e no scaling)
		public int LoadSection(string file)//within the folder structure shown, the user clicks on a dxf section set
		{
			// A missing file returns 0 and leaves the lists untouched; otherwise the lists are
			// emptied before parsing.
			int ret = 0;
			if (!File.Exists(file))
				return ret;

			CurrentMainOpenSections.Clear();
			CurrentHoleSections.Clear();
			CurrentMainClosedSections.Clear();

			int tipo = 0;
			string clsname = "";
			string clsstyle = "";
			string clscode = "";
			string material = "";
			StreamReader file_dwg = new StreamReader(file);
			if (file_dwg != null)
			{
				try
				{
					STATE state = STATE.NONE;
					SubSection cur = null;
					string[] sep = { ";" };
					while (!file_dwg.EndOfStream)
					{
						var line = file_dwg.ReadLine();
						// Each marker first stores the section built so far in the list chosen by
						// the previous marker, then starts a new section; the last section is
						// stored after the loop.
						if (line == openKey)
						{
							//save the existing info first
							if (state == STATE.OPEN)
								CurrentMainOpenSections.Add(cur);
							else if (state == STATE.CLOSED)
								CurrentMainClosedSections.Add(cur);
							else if (state == STATE.HOLE)
								CurrentHoleSections.Add(cur);
							cur = new SubSection();
							state = STATE.OPEN;
						}
						else if (line == closedKey)
						{
							//save the existing info first
							if(state == STATE.OPEN)
								CurrentMainOpenSections.Add(cur);
							else if(state == STATE.CLOSED)
								CurrentMainClosedSections.Add(cur);
							else if (state == STATE.HOLE)
								CurrentHoleSections.Add(cur);
							cur = new SubSection();
							state = STATE.CLOSED;
						}
						else if (line == holeKey)
						{
							//save the existing info first
							if (state == STATE.OPEN)
								CurrentMainOpenSections.Add(cur);
							else if (state == STATE.CLOSED)
								CurrentMainClosedSections.Add(cur);
							else if (state == STATE.HOLE)
								CurrentHoleSections.Add(cur);
							cur = new SubSection();
							state = STATE.HOLE;
						}
						else if (line == refptKey)
						{
							// The index is on the next line; if it cannot be parsed, TryParse
							// leaves 0.
							string refIndex = file_dwg.ReadLine();
							int index = -1;
							Int32.TryParse(refIndex, out index);
							cur.HasRefPoint = true;
							cur.RefPointIndex = index;
						}
						else if (line == objTypeKey)
						{
							// One object type serves the whole file; if ObjType appears more than
							// once, the last value wins.
							Int32.TryParse(file_dwg.ReadLine(), out tipo);
						}
						else if (line == objClassificationKey)
						{
							clsname = file_dwg.ReadLine();
							clsstyle = file_dwg.ReadLine();
							clscode = file_dwg.ReadLine();							
						}
						else if (line == objMaterialKey)
						{
							material = file_dwg.ReadLine();
						}
						else
						{
							// Other lines with exactly two ';' fields become points, parsed in the
							// current culture, and a field that cannot be parsed is read as 0.
							// With '.' as the decimal separator, "12.5;-3" gives (12.5, -3). Lines
							// with any other field count, blank ones included, are skipped. A
							// point or RefPtIndex line before any marker finds no current section,
							// so it throws and the load returns 0.
							var xy = line.Split(sep, StringSplitOptions.RemoveEmptyEntries);
							if (xy.Length == 2)
							{
								double x = 0.0, y = 0.0;
								double.TryParse(xy[0], out x);
								double.TryParse(xy[1], out y);
								cur.Points.Add(new DataPoint(x, y));
							}
						}
					}
					//and now the last lines
					if (state == STATE.OPEN)
						CurrentMainOpenSections.Add(cur);
					else if (state == STATE.CLOSED)
						CurrentMainClosedSections.Add(cur);
					else if (state == STATE.HOLE)
						CurrentHoleSections.Add(cur);

					// Object data goes to open and closed sections only; hole sections keep their
					// default values.
					CurrentMainOpenSections.ForEach(t => t.DefineObj(tipo, clsname, clsstyle, clscode, material));
					CurrentMainClosedSections.ForEach(t => t.DefineObj(tipo, clsname, clsstyle, clscode, material));
					file_dwg.Close();
					ret = 1;
				}
				catch
				{
					ret = 0;
				}
			}
			return ret;
		}

		/// <summary>
		/// Writes the open, then the closed, then the hole sections, each as its marker, its points
		/// and its optional reference index, and then one set of object data. Loading the file back
		/// gives the same sections, in this grouped order. Returns 0 if writing throws.
		/// </summary>
		public int SaveSection(string file)
		{
			int ret = 0;
			StreamWriter sw = new StreamWriter(file);
			if (sw != null)
			{
				try
				{
					CurrentMainOpenSections.ForEach(t =>
					{
						sw.WriteLine(openKey);
						// Values are written in the current culture, as LoadSection parses them;
						// ';' keeps X and Y apart even where the decimal separator is a comma.
						t.Points.ForEach(u => sw.WriteLine(u.X.ToString() + ";" + u.Y.ToString()));
						if (t.HasRefPoint)
						{
							sw.WriteLine(refptKey);
							sw.WriteLine(t.RefPointIndex.ToString());
                        }
					});
					CurrentMainClosedSections.ForEach(t => {
						sw.WriteLine(closedKey);
						t.Points.ForEach(u => sw.WriteLine(u.X.ToString() + ";" + u.Y.ToString()));						
						if (t.HasRefPoint)
						{
							sw.WriteLine(refptKey);
							sw.WriteLine(t.RefPointIndex.ToString());
						}
					});
					CurrentHoleSections.ForEach(t =>
					{
						sw.WriteLine(holeKey);
						t.Points.ForEach(u => sw.WriteLine(u.X.ToString() + ";" + u.Y.ToString()));						
						if (t.HasRefPoint)
						{
							sw.WriteLine(refptKey);
							sw.WriteLine(t.RefPointIndex.ToString());
						}
					});
					//write the last and more important stuff
					SubSection sample = GetCurrentFirstValidSection() ?? new SubSection();
					sw.WriteLine(objTypeKey);
					sw.WriteLine(sample.ObjType);
					sw.WriteLine(objClassificationKey);
					sw.WriteLine(sample.ClsName);
					sw.WriteLine(sample.ClsStyle);
					sw.WriteLine(sample.ClsCode);
					sw.WriteLine(objMaterialKey);
					sw.WriteLine(sample.Material);

					sw.Close();
					ret = 1;
				}
				catch
				{
					sw.Dispose();
					ret = 0;
				}
			}
			return ret;
		}

		/// <summary>
		/// Returns 0 if the folder already exists or cannot be created, and 1 once it is created
		/// under Folder.
		/// </summary>
		public int AddSubFolder(string category)//new folder will have the name category typed on the SW window
		{
			int ret = 0;
			string newFolderPath = Folder + category;
			if (Directory.Exists(newFolderPath))
			{
				return ret;
			}
			try
			{
				Directory.CreateDirectory(newFolderPath);
				ret = 1;
			}
			catch
			{
				ret = 0;				
			}
			return ret;
		}

		/// <summary>
		/// Shifts every point in all three lists so that the reference point becomes the origin.
		/// The reference comes from the first open section that has one, else from the first closed
		/// one; a hole section that has one overrides both. With none, the offset is (0,0) and
		/// nothing moves. A reference of (10,5) turns (12,8) into (2,3).
		/// </summary>
		public void ReferenceCoordsToRefPoint()
		{
			DataPoint refpt = new DataPoint();
			SubSection sec = CurrentMainOpenSections.FirstOrDefault(t => t.HasRefPoint);
			if (sec != null)
				refpt = sec.GetRefPoint();
			else
			{
				SubSection sec2 = CurrentMainClosedSections.FirstOrDefault(t => t.HasRefPoint);
				if(sec2 != null)
					refpt = sec2.GetRefPoint();
			}
			SubSection sec3 = CurrentHoleSections.FirstOrDefault(t => t.HasRefPoint);
			if (sec3 != null)
				refpt = sec3.GetRefPoint();

			foreach (var sect in CurrentMainOpenSections)
			{
				for(int i = 0; i < sect.Points.Count; i++)
				{
					double x = sect.Points[i].X - refpt.X;
					double y = sect.Points[i].Y - refpt.Y;
					// Each point is replaced by a new DataPoint rather than changed.
					sect.Points[i] = new DataPoint(x, y);
				}
			}
			foreach (var sect in CurrentMainClosedSections)
			{
				for (int i = 0; i < sect.Points.Count; i++)
				{
					double x = sect.Points[i].X - refpt.X;
					double y = sect.Points[i].Y - refpt.Y;
					sect.Points[i] = new DataPoint(x, y);
				}
			}
			foreach (var sect in CurrentHoleSections)
			{
				for (int i = 0; i < sect.Points.Count; i++)
				{
					double x = sect.Points[i].X - refpt.X;
					double y = sect.Points[i].Y - refpt.Y;
					sect.Points[i] = new DataPoint(x, y);
				}
			}
		}

		/// <summary>
		/// Gives the object data to every open and closed section, as LoadSection does after
		/// reading; hole sections are left out.
		/// </summary>
		public void DefineSubsections(int tipo, string clasName, string clasStyle, string clasCode, string mat)
		{
			CurrentMainOpenSections.ForEach(t => t.DefineObj(tipo, clasName, clasStyle, clasCode, mat));
			CurrentMainClosedSections.ForEach(t => t.DefineObj(tipo, clasName, clasStyle, clasCode, mat));
		}
	}//end of class
}

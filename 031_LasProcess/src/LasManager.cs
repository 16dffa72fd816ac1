/*
 * Drives external command-line point-cloud tools that sit beside the running assembly, one child
 * process per operation. The constructor resolves each tool path, and checkExe reports a missing
 * one. Each operation method builds a quoted argument string for wbt.exe (choosing the tool with
 * -r=Name), laszip64.exe or txt2las.exe. It then starts that program without a window and blocks
 * until it exits. Output names are derived from the input path by a suffix or a new extension, and
 * no exit code or output text is read back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Diagnostics;

namespace LasProcess
{
    public class LasManager
    {
        /// <summary>
        /// Paths stay empty until the constructor sets them.
        /// </summary>
        String lasviewExe = "", wbtExe = "", laszipExe = "", txt2lasExe = "";
        List<String> lasFiles = new List<String>();
        public LasManager()
        {
            // Tools are looked up in the directory of the executing assembly and joined with a
            // backslash, so the paths take Windows form.
            var exeDir = Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName;
            lasviewExe = exeDir + "\\lasview.exe";
            wbtExe = exeDir + "\\wbt.exe";
            laszipExe = exeDir + "\\laszip64.exe";
            txt2lasExe = exeDir + "\\txt2las.exe";
        }

        /// <summary>
        /// Checks in the order laszip64, lasview, wbt and returns the file name of the first one
        /// absent, or an empty string when all three exist; only these three are checked.
        /// </summary>
        public String checkExe()
        {
            if (!File.Exists(laszipExe))
                return "laszip64.exe";
            if (!File.Exists(lasviewExe))
                return "lasview.exe";
            if (!File.Exists(wbtExe))
                return "wbt.exe";
            return "";
        } 

        /// <summary>
        /// An empty list starts nothing; otherwise a single lasview gets " -i" plus every path
        /// quoted, e.g. [a.las, b.las] gives ' -i "a.las" "b.las"'. This process is not waited for,
        /// unlike the others.
        /// </summary>
        public void ViewLasFiles(List<String> list)
        {
            if (list.Count > 0)
            {
                var psi = new ProcessStartInfo();
                psi.FileName = lasviewExe;
                psi.Arguments = " -i";
                list.ForEach((t) => psi.Arguments += " \"" + t + "\"");
                Process.Start(psi);
            }
        }

        /// <summary>
        /// An existing .las with the same base name means no laszip run; otherwise laszip gets only
        /// the quoted path, and the wait lets callers use its result once this returns.
        /// </summary>
        public void ConvertLaz(String file)
        {
            // Skips decompression when a .las with the same base name already exists.
            if (File.Exists(Path.ChangeExtension(file, ".las")))
                return;
            var psi = new ProcessStartInfo();
            psi.FileName = laszipExe;
            psi.Arguments = "\"" + file + "\"";
            psi.CreateNoWindow = true;
            psi.UseShellExecute = false;
            Process process = Process.Start(psi);
            process.WaitForExit();
        }

        public void JoinLasFiles(List<String> files, String joinFile)
        {
            var arg = "-r=LidarJoin -v -i=";
            // Each path is quoted and followed by ';', e.g. [a, b] gives -i="a";"b"; and an empty
            // list leaves -i= bare.
            files.ForEach((t) => arg += "\"" + t + "\";");
            arg += " -o=\"" + joinFile + "\"";
            ProcessStartInfo psi = new ProcessStartInfo(wbtExe, arg);
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            Process process = Process.Start(psi);
            process.WaitForExit();
        }

        public void SplitLasFile(String file, String w, String h) 
        {
            // Width and height go in verbatim as strings, with no parsing or range check here.
            var arg = "-r=LidarTile -v -i=\"" + file  + "\" --width=" + w + " --height=" + h;
            ProcessStartInfo psi = new ProcessStartInfo(wbtExe, arg);
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            Process process = Process.Start(psi);
            process.WaitForExit();
        }

        public void ExtractLas(String las, String excluded)
        {
            // ChangeExtension with null strips the extension, so C:\d\x.las gives
            // C:\d\x_filtered.las beside the input.
            var las2 = Path.ChangeExtension(las, null) + "_filtered.las";
            var arg = "-r=FilterLidarClasses -v -i=\"" + las + "\" --exclude_cls=\"" + excluded + "\" -o=\"" + las2 + "\"";
            ProcessStartInfo psi = new ProcessStartInfo(wbtExe, arg);
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            Process process = Process.Start(psi);
            process.WaitForExit();
        }

        public void InfoLas(String file)
        {
            // Only the input path is passed, and standard output is not redirected, so nothing
            // from the report returns to the caller.
            var arg = "-r=LidarInfo -v -i=\"" + file + "\"";
            ProcessStartInfo psi = new ProcessStartInfo(wbtExe, arg);
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            var process = Process.Start(psi);
            process.WaitForExit();
        }

        public void ThinLas(String file, String resolution, String method)
        {
            var file2 = Path.ChangeExtension(file, null) + "_thinned.las";
            // Method is wrapped in single quotes, while paths use double quotes.
            var arg = "-r=LidarThin -v -i=\"" + file + "\"" + " -o=\"" + file2 + "\"" + " --resolution="+ resolution +" --method='" + method + "'";
            ProcessStartInfo psi = new ProcessStartInfo(wbtExe, arg);
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            var process = Process.Start(psi);
            process.WaitForExit();
        }

        public void LasToRaster(String file, String grid, String maxTri)
        {
            // Raster goes beside the input with a .tif extension, e.g. x.las gives x.tif.
            var file2 = Path.ChangeExtension(file, ".tif");
            var max = "";
            // An empty maxTri leaves the edge-length option out entirely.
            if (maxTri != "")
                max = " --max_triangle_edge_length=" + maxTri;
            var arg = "-r=LidarTINGridding -v -i=\"" + file + "\"" + " -o=\"" + file2 + "\"" + " --resolution=" + grid + max;
            ProcessStartInfo psi = new ProcessStartInfo(wbtExe, arg);
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            var process = Process.Start(psi);
            process.WaitForExit();
        }

        public void ClipLAS_To_Polygon(String file, String polygonFile)
        {
            // Output is the input's base name plus _clip.las in the same folder.
            var file2 = Path.ChangeExtension(file, null) + "_clip.las";
            var arg = "-r=ClipLidarToPolygon -v -i=\"" + file + "\" --polygons=\"" + polygonFile +  "\"" + " -o=\"" + file2 + "\"";
            ProcessStartInfo psi = new ProcessStartInfo(wbtExe, arg);
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            var process = Process.Start(psi);
            process.WaitForExit();
        }

        public String ImportLasFormAscii(String file, String pattern)
        {
            var extension = System.IO.Path.GetExtension(file);
            // Without an extension, the length removed is zero and ".las" is appended, e.g.
            // pts.txt gives pts.las and pts gives pts.las.
            var file2 = file.Substring(0, file.Length - extension.Length) + ".las";
            // Pattern is inserted unquoted right after -parse.
            var arg = " -parse " + pattern + " \"" + file + "\"";
            ProcessStartInfo psi = new ProcessStartInfo(txt2lasExe, arg);
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            var process = Process.Start(psi);
            // The wait cursor is shown while the calling thread blocks on txt2las. The returned
            // path is computed, not checked to exist.
            Cursor.Current = Cursors.WaitCursor;
            process.WaitForExit();
            Cursor.Current = Cursors.Default;
            return file2;
        }

    }
}

// Stand-in of the host's import manager (Pellenix.IM2): importers and the file extensions each one
// accepts. The table is the host's own, so Application.Open sees every change. Not the real library.
using System;
using System.Collections.Generic;

namespace Pellenix.IM2
{
    public interface IIM2
    {
        void AddImporterExtension(string importerName, string extension);
        void RemoveImporterExtension(string importerName, string extension);
    }

    public class ImportManager2Class : IIM2
    {
        /// <summary>importer name -> accepted extensions (".3d", "._pd", ".*" for any).</summary>
        internal static readonly Dictionary<string, List<string>> Extensions =
            new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase)
            {
                { "CADDS", new List<string> { "._pd" } },
                { ViewerHost.Scene.ImporterName, new List<string> { ViewerHost.Scene.Extension } },
            };

        public void AddImporterExtension(string importerName, string extension)
        {
            if (!Extensions.TryGetValue(importerName, out List<string> list))
                Extensions[importerName] = list = new List<string>();
            if (!list.Contains(extension))
                list.Add(extension);
        }

        public void RemoveImporterExtension(string importerName, string extension)
        {
            if (Extensions.TryGetValue(importerName, out List<string> list))
                list.Remove(extension);
        }

        /// <summary>The extensions the importer accepts now (a copy).</summary>
        public static string[] GetExtensions(string importerName)
        {
            return Extensions.TryGetValue(importerName, out List<string> list) ? list.ToArray() : new string[0];
        }

        internal static bool Accepts(string importerName, string fileName)
        {
            if (!Extensions.TryGetValue(importerName, out List<string> list))
                return false;
            string ext = System.IO.Path.GetExtension(fileName);
            return list.Exists(e => e == ".*" || string.Equals(e, ext, StringComparison.OrdinalIgnoreCase));
        }
    }
}

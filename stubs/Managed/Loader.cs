// Stands in for the host's managed assembly loader. It loads every *.dll of the folder named by
// the environment variable PLUGIN_ASSEMBLY_FOLDER (nothing when unset or missing) and runs the
// entry methods of their public types: every AssemblyLoad, then every AssemblyMain, then every
// AssemblyInitializationCleanup; ShutDownAssemblies runs AssemblyShutdown. An entry method that
// throws is reported (message box when ShowMessageOnError, else standard error) and the rest go on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace AssemblyLoader
{
    public class Loader
    {
        public const string FolderVariable = "PLUGIN_ASSEMBLY_FOLDER";
        private readonly List<Type> entryTypes = new List<Type>();

        public bool ShowMessageOnError { get; set; }

        public Loader()
        {
            string folder = Environment.GetEnvironmentVariable(FolderVariable);
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return;
            string[] files = Directory.GetFiles(folder, "*.dll");
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                try
                {
                    foreach (Type type in Assembly.LoadFrom(file).GetExportedTypes())
                        if (EntryMethod(type, "AssemblyMain") != null || EntryMethod(type, "AssemblyLoad") != null)
                            entryTypes.Add(type);
                }
                catch (Exception ex)
                {
                    Report(file, ex);
                }
            }
            Run("AssemblyLoad");
            Run("AssemblyMain");
            Run("AssemblyInitializationCleanup");
        }

        public void ShutDownAssemblies()
        {
            Run("AssemblyShutdown");
            entryTypes.Clear();
        }

        private static MethodInfo EntryMethod(Type type, string name)
        {
            return type.GetMethod(name, BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
        }

        private void Run(string name)
        {
            foreach (Type type in entryTypes)
            {
                try
                {
                    EntryMethod(type, name)?.Invoke(null, null);
                }
                catch (TargetInvocationException ex)
                {
                    Report(type.FullName + "." + name, ex.InnerException);
                }
            }
        }

        private void Report(string where, Exception ex)
        {
            string text = where + " failed: " + ex.Message;
            if (ShowMessageOnError)
                System.Windows.Forms.MessageBox.Show(text, "Assembly loader");
            else
                Console.Error.WriteLine(text);
        }
    }
}

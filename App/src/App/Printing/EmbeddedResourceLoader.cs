/*
 * Opens a resource stream from the assembly that calls GetEmbeddedResource, prefixing the given
 * name with that assembly's simple name.
 */
using System;
using System.IO;
using System.Reflection;


namespace App.Printing
{
    internal class EmbeddedResourceLoader
    {
        internal static System.IO.Stream GetEmbeddedResource(string resourceNameWithNoNamespace)
        {
            string currentAssemblyName = System.Reflection.Assembly.GetCallingAssembly().FullName;
            // The simple name is the full name up to the first comma, so for "App, Version=...,
            // Culture=..." and "logo.png" the lookup is "App.logo.png". GetManifestResourceStream
            // returns null when no resource has that name.
            string resourceFileName = String.Format("{0}.{1}", currentAssemblyName.Substring(0, currentAssemblyName.IndexOf(',')), resourceNameWithNoNamespace);
            return System.Reflection.Assembly.GetCallingAssembly().GetManifestResourceStream(resourceFileName);
        }
    }
}

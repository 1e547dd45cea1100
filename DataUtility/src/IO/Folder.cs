#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

#endregion

namespace MIROLIX.IO
{
    /// <summary>
    ///     Constructed this class to create an abstraction of database locational savings.
    /// </summary>
    public class Folder
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes the <see cref="Folder"/> class.
        /// </summary>
        static Folder()
        {
            // Maps the current documents path to a placeholder whose name is also a SpecialFolder
            // member, so ExpandPath can turn it back into whatever path the documents folder has
            // on this machine.
            MacroPathMap[Environment.GetFolderPath(Environment.SpecialFolder.Personal)] = "$(MyDocuments)";
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="Folder" /> class. For a string path.
        /// </summary>
        /// <param name="dirPath">The dir path.</param>
        public Folder(string dirPath)
        {
            // Only the placeholder form is kept; it is expanded each time it is read.
            _macroPath = MacroizePath(dirPath);
        }

        #endregion

        #region Constants and Fields

        /// <summary>
        ///     The macro path map
        /// </summary>
        private static readonly Dictionary<string, string> MacroPathMap = new Dictionary<string, string>();

        private readonly string _macroPath;

        #endregion

        /// <summary>
        /// The macro pattern
        /// </summary>
        private static readonly Regex MacroPattern = new Regex(@"^(\$\((.+?)\)).*");

        #region Public Properties

        /// <summary>
        ///     Gets the full path.
        /// </summary>
        /// <value>The full path.</value>
        public string FullPath
        {
            get
            {
                return ExpandPath(_macroPath);
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///     Macroizes the path, so paths under the documents folder are stored as $(MyDocuments) whether the directories have been moved.
        /// </summary>
        /// <param name="dirPath">The dir path.</param>
        /// <returns>System.String.</returns>
        public static string MacroizePath(string dirPath)
        {
            #region Macroize `$(MyDocuments)`

            // The first key that prefixes the path wins, and only one substitution is made.
            foreach (var pair in MacroPathMap)
            {
                // The key must be followed by a separator or end the path, so a sibling folder whose
                // name only starts with the same text is left as it is.
                if (dirPath.StartsWith(pair.Key) && (dirPath.Length == pair.Key.Length || dirPath[pair.Key.Length] == '\\' || dirPath[pair.Key.Length] == '/'))
                {
                    return dirPath.Replace(pair.Key, pair.Value);
                }
            }

            #endregion //Macroize `$(MyDocuments)`
            return dirPath;
        }

        /// <summary>
        /// Expands the macros in the path.
        /// </summary>
        /// <param name="folderPath">The folder path.</param>
        /// <returns>System.String.</returns>
        public static string ExpandPath(string folderPath)
        {      
            // Both null and empty give an empty string, so comparing against null or a non-string
            // object compares against an empty path.
            if (string.IsNullOrEmpty(folderPath)) {
                return string.Empty;
            }

            var folder = folderPath;

            #region Handling Macros - detects whether anything is inside of `$(____)`
            // The macro is recognized only at the start of the path. Group 1 is the whole token
            // and group 2 is the name. For example, "$(MyDocuments)\Data" gives "$(MyDocuments)"
            // and "MyDocuments". The name ends at the first ")", so a later ")" in the path stays
            // outside it.
            var match = MacroPattern.Match(folderPath);
            if (match.Success)
            {
                var macroName = match.Groups[2].Value;
                try
                {
                    // The text inside $( ) must name a SpecialFolder member, matched without
                    // regard to case. An unknown name throws, the exception is swallowed, and the
                    // macro text stays as it is, though separators are still normalized below.
                    var environmentFolder = (Environment.SpecialFolder)Enum.Parse(typeof(Environment.SpecialFolder), macroName, true);
                    folder = folderPath.Replace(match.Groups[1].Value, Environment.GetFolderPath(environmentFolder));
                }
                catch (Exception) { }
            }
            #endregion //Handling Macros - detects whether anything is inside of `$(____)`
            #region Handling directory separator characters

            // Both slash kinds become the platform separator. On Windows, "C:/a\b" becomes
            // "C:\a\b". This lets paths written with either style compare equal.
            folder = folder.Replace('\\', Path.DirectorySeparatorChar);
            folder = folder.Replace('/', Path.DirectorySeparatorChar);

            #endregion //Handling directory separator characters
            return folder;
        }

        /// <summary>
        /// Implements the string conversion operator 
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>The <see cref="Folder"/>.</returns>
        public static implicit operator Folder(string path)
        {
            return new Folder(path);
        }

        #endregion

        #region Base Class Members

        /// <summary>
        /// Determines whether the specified <see cref="object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            var folder = obj as Folder;
            if (folder == null)
            {
                var path = obj as string;
                // Anything that is neither a Folder nor a string becomes null here, which expands
                // to an empty string.
                return ExpandPath(_macroPath) == ExpandPath(path);
            }
            return ExpandPath(_macroPath) == ExpandPath(folder._macroPath);
        }

        /// <summary>
        ///     Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current <see cref="T:System.Object" />.</returns>
        public override int GetHashCode()
        {
            // The hash is taken from the expanded path that Equals compares, so folders that are
            // equal hash alike.
            return ExpandPath(_macroPath).GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Returns the stored form, which may still contain the placeholder.
            return _macroPath;
        }
        #endregion

    }
}

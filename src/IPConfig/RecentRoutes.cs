/*
 * Loads and saves a list of Route objects as XML in the file given at construction. Both methods
 * report failure by returning false with the reason in ErrorMsg instead of throwing.
 */
namespace IPConfig
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Serialization;

    /// <summary>
    /// Keeps the most recently entered routes in an XML file.
    /// </summary>
    public class RecentRoutes
    {
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(List<Route>));
        private readonly string routesFile;

        public string ErrorMsg { get; private set; }

        public RecentRoutes(string file)
        {
            routesFile = file;
        }

        /// <summary>
        /// Replaces the list with the stored routes; a file that does not exist yet gives none.
        /// </summary>
        public bool Read(ref List<Route> routes)
        {
            // Clears first, so the caller's list is emptied even when the file is missing or
            // unreadable; after a failed read it stays empty.
            routes.Clear();
            if (!File.Exists(routesFile))
            {
                return true;
            }
            try
            {
                using (StreamReader reader = new StreamReader(routesFile))
                {
                    routes.AddRange((List<Route>)serializer.Deserialize(reader));
                }
                return true;
            }
            catch (Exception ex)
            {
                // XmlSerializer wraps parse errors in an exception whose inner exception carries
                // the useful message, so that message is preferred.
                ErrorMsg = "Reading of " + routesFile + " failed: " + (ex.InnerException ?? ex).Message;
                return false;
            }
        }

        public bool Write(List<Route> routes)
        {
            try
            {
                // GetFullPath gives a bare file name a directory, so GetDirectoryName does not
                // return an empty path here.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(routesFile)));
                // StreamWriter replaces any existing file, so the whole list is rewritten each
                // time.
                using (StreamWriter writer = new StreamWriter(routesFile))
                {
                    serializer.Serialize(writer, routes);
                }
                return true;
            }
            catch (Exception ex)
            {
                ErrorMsg = "Writing of " + routesFile + " failed: " + ex.Message;
                return false;
            }
        }
    }
}

using System.IO;
using System.Windows;

namespace FMRTE_Framework.FileIO
{
    /// <summary>
    /// Exports FM data in CSV file format
    /// </summary>
    static partial class CSVExporter
    {
        /// <summary>
        /// Exports the specified location to a .csv.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <param name="output">The output.</param>
        /// <returns></returns>
        public static bool Export(string location, object output)
        {
            // FileMode.Create overwrites any existing file at location, cutting it to zero length
            // first.
            try
            {
                //Create the .csv file
                FileStream fileStream = new FileStream(location, FileMode.Create, FileAccess.Write);

                //Write to the file
                Write(output, fileStream);

                //Close the file stream
                fileStream.Close();

                //Return
                return true;
            }

            //Display error message info
            catch (System.Exception e)
            {
                // Any failure, such as a bad path or denied access, is shown to the user and
                // reported as false rather than thrown.
                MessageBoxResult result = MessageBox.Show(e.Message, "FILE ERROR");
                return false;
            }
        } //End Export method
    } //End CSVExporter static class
} //End FMRTE_Framework.FileIO

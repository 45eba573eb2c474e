/*
 * Builds an in-memory text stream from a sequence of lines, writing one line per entry in the
 * platform default encoding.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace MilaLia.Auxilio
{
    public class FileUtils
    {
        #region Métodos
        public static MemoryStream WriteLinesToStream(IEnumerable<string> content)
        {
            MemoryStream ms = new MemoryStream();

            using (MemoryStream msTemp = new MemoryStream())
            using (StreamWriter writer = new StreamWriter(msTemp, Encoding.Default))
            {
                foreach (string line in content)
                    writer.WriteLine(line);
                writer.Flush();
                msTemp.Position = 0;
                // Disposing the writer also disposes its stream, so the text is copied to a
                // separate stream first. The returned stream sits at its end and must be rewound
                // before reading.
                msTemp.CopyTo(ms);
            }

            return ms;
        }

        #endregion
    }
}

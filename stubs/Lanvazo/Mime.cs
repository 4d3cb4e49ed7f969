// Stand-in for Lanvazo.Utils.Rfc.Mime (MIME message parser), which is not served: only the members
// FIBUExport calls, handing the parsing to MimeKit.
using System.Collections.Generic;
using System.IO;
using MimeKit;

namespace Lanvazo.Utils.Rfc.Mime
{
    /// <summary>A parsed MIME message (RFC 2045) read from a file.</summary>
    public class Mime
    {
        private readonly MimeMessage message;

        private Mime(MimeMessage message)
        {
            this.message = message;
        }

        public static Mime Parse(string fileName)
        {
            return new Mime(MimeMessage.Load(fileName));
        }

        /// <summary>
        /// Writes each attachment, decoded, into the folder under its own file name and returns
        /// those names. An attachment without a name is called attachment_N.
        /// </summary>
        public string[] AttachementsToFiles(string folder)
        {
            List<string> fileNames = new List<string>();
            int count = 0;
            foreach (MimeEntity entity in message.Attachments)
            {
                MimePart part = entity as MimePart;
                if (part == null)
                {
                    continue;
                }
                count++;
                string fileName = Path.GetFileName(part.FileName ?? "attachment_" + count);
                using (FileStream stream = File.Create(Path.Combine(folder, fileName)))
                {
                    part.Content.DecodeTo(stream);
                }
                fileNames.Add(fileName);
            }
            return fileNames.ToArray();
        }
    }
}

/*
 * Pairs a file with the name under which it is attached; the one-argument constructor uses
 * java.io.File.getName, the last part of the file's path, as that name.
 */
namespace com.renvonix.email
{
    public class Attachment
    {
        private readonly java.io.File file;
        /// <summary>
        /// Can differ from the file's own name when the two-argument constructor is used.
        /// </summary>
        private readonly string name;

        public Attachment(java.io.File file)
            : this(file, file.getName())
        {
        }

        public Attachment(java.io.File file, string name)
        {
            this.file = file;
            this.name = name;
        }

        public virtual java.io.File getFile()
        {
            java.io.File result = this.file;

            return result;
        }

        public virtual string getName()
        {
            string result = this.name;

            return result;
        }
    }
}

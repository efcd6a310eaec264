/*
 * Wraps another InputStream under a name and forwards every call to it, returning its results
 * unchanged. The one added effect is on end of stream. When any of the three read overloads gets
 * -1, it prints a line with the name to standard output before returning the -1.
 */
using System;
using com.ms.vjsharp.lang;
using java.io;
using java.lang;

namespace com.renvonix.utils
{
    public class PassingInputStream : InputStream
    {
        private readonly String name;
        private readonly InputStream stream;

        /// <summary>
        /// name is used only in the end-of-stream lines.
        /// </summary>
        public PassingInputStream(String name, InputStream stream)
        {
            this.name = name;
            this.stream = stream;
        }

        public override int available()
        {
            return this.stream.available();
        }

        public override void close()
        {
            this.stream.close();
        }

        public override void mark(int readLimit)
        {
            this.stream.mark(readLimit);
        }

        public override bool markSupported()
        {
            return this.stream.markSupported();
        }

        /// <summary>
        /// The tags 1, 2 and 3 in the printed line tell which read overload hit end of stream:
        /// single byte, whole buffer, or buffer range.
        /// </summary>
        public override int read()
        {
            int result = this.stream.read();
            if (result == -1)
            {
                java.lang.System.@out.println(new StringBuffer().append("**************** EOF(1) ").append(this.name).ToString());
            }
            return result;
        }

        public override int read(sbyte[] buffer)
        {
            int result = this.stream.read(buffer);
            if (result == -1)
            {
                java.lang.System.@out.println(new StringBuffer().append("**************** EOF(2) ").append(this.name).ToString());
            }
            return result;
        }

        /// <summary>
        /// Only a result of -1 is logged; any other count passes through without output.
        /// </summary>
        public override int read(sbyte[] buffer, int offset, int count)
        {
            int result = this.stream.read(buffer, offset, count);
            if (result == -1)
            {
                java.lang.System.@out.println(new StringBuffer().append("**************** EOF(3) ").append(this.name).ToString());
            }
            return result;
        }

        public override void reset()
        {
            this.stream.reset();
        }

        public override long skip(long count)
        {
            return this.stream.skip(count);
        }

        public override Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}

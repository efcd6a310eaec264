/*
 * Converts text between Unicode and a form that holds one byte per char, each char being a byte
 * value from 0 to 255 in some Windows codepage. getWesternMBCSString reads the current locale's
 * ANSI codepage and passes any codepage other than the four listed ones to getMBCSString.
 * getMBCSString writes the text through a codepage TextWriter into the private StringStream and
 * reads the bytes back as chars. getUnicodeString does the reverse: it splits the input into byte
 * runs that encodeMbcsRun decodes with MultiByteToWideChar, and it copies chars above 255 as they
 * are.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.ms.wfc.io;
using com.ms.wfc.app;
using com.ms.wfc.win32;
using StringBuffer = java.lang.StringBuffer;
using IndexOutOfBoundsException = java.lang.IndexOutOfBoundsException;

namespace com.renvonix.utils
{
    public class CharacterEncoder
    {
        public CharacterEncoder()
        {
        }
        public static String getWesternMBCSString(String unicodeText)
        {
            int currentCodepage = Application.getCurrentLocale().getDefaultAnsiCodePage();
String retValue;
// For the four codepages below the input comes back untouched; any other codepage goes through
// getMBCSString, so under codepage 1252 "é" becomes the single char 233.
switch (currentCodepage)
{
case 932:    //Japanese, Shift-JIS
case 936:    //Chinese, simplified
case 949:    //Korean
case 950:    //Chinese, traditional
	retValue = unicodeText;
	break;

default:
	retValue = getMBCSString(unicodeText, currentCodepage);
	break;
}
return retValue;
        }
        public static String getMBCSString(String unicodeText, int codepage)
        {
            String result;
TextWriter output;
// A null or empty input is returned as it is, so null stays null and never reaches the writer.
if (unicodeText == null || StringImpl.length(unicodeText) == 0)
{
	result = unicodeText;
}
else 
{
	StringStream outputStringStream = new StringStream();
	// The writer encodes into the stream, which keeps each byte as one char; flush runs before
	// getBuffer so output still held by the writer is in the stream when it is read.
	output = new TextWriter(outputStringStream, codepage);

	output.write(unicodeText);
	output.flush();

	result = outputStringStream.getBuffer();
}
return result;
        }
        public static String getUnicodeString(String mbcsText)
        {
            // Codepage 0 is the value the Windows conversion calls treat as the system ANSI
            // codepage (CP_ACP).
            String result = getUnicodeString(mbcsText, 0);
return result;
        }
        public static String getUnicodeString(String mbcsText, int codepage)
        {
            // Null gives length 0, so the branch below returns null or the empty string unchanged.
            int textLength = (mbcsText == null) ? 0 : StringImpl.length(mbcsText);
StringBuffer outputString;
StringBuffer mbcsRunString;
int i;
char ch;
String convertedString;
String convertedString2;
String unicodeText;
if (mbcsText == null || textLength == 0)
{
	unicodeText = mbcsText;
}
else 
{
	outputString = new StringBuffer();
	mbcsRunString = new StringBuffer();
	for (i=0; (i<textLength); i++)
	{
		ch = StringImpl.charAt(mbcsText, i);
		// A char above 255 can't be a byte, so any pending run is decoded first to keep order, the
		// char is copied as it is and a new run starts.
		if (ch > 255)
		{
			if (mbcsRunString.length() > 0)
			{
				convertedString = encodeMbcsRun(mbcsRunString.ToString(), codepage);
				outputString.append(convertedString);
			}
			outputString.append(ch);
			mbcsRunString = new StringBuffer();
		}
		else if ((i+1 < textLength) && (com.ms.win32.Kernel32.IsDBCSLeadByteEx(codepage, (sbyte)ch)))
		{
			mbcsRunString.append(ch);
			i++;
			ch = StringImpl.charAt(mbcsText, i);
			mbcsRunString.append(ch);
		}
		else
		{
			mbcsRunString.append(ch);
		}
	}
	if (mbcsRunString.length() > 0)
	{
		convertedString2 = encodeMbcsRun(mbcsRunString.ToString(), codepage);
		outputString.append(convertedString2);
	}
	unicodeText = outputString.ToString();
}
return unicodeText;
        }
        /// <summary>
        /// Decodes one run of byte-valued chars: each char is narrowed to an sbyte, and
        /// MultiByteToWideChar is called first with no buffer to get the output length, then again
        /// to fill a buffer of that length.
        /// </summary>
        private static String encodeMbcsRun(String mbcsRun, int codepage)
        {
            int runLength = StringImpl.length(mbcsRun);
int i;
int numAnsiChars;
char[] unicodeChars;
String convertedString;
sbyte[] inputBytes = new sbyte[runLength];
for (i=0; (i<runLength); i++)
{
	inputBytes[i] = (sbyte)StringImpl.charAt(mbcsRun, i);
}
numAnsiChars = Windows.MultiByteToWideChar(codepage, 0, inputBytes, runLength, null, 0);
// A count of 0 means the Windows call failed, and the run is then returned with its chars
// unchanged.
if (numAnsiChars > 0)
{
	unicodeChars = new char[numAnsiChars];
	Windows.MultiByteToWideChar(codepage, 0, inputBytes, runLength, unicodeChars, numAnsiChars);
	convertedString = new String(unicodeChars);
}
else 
{
	convertedString = mbcsRun;
}
return convertedString;
        }

        /// <summary>
        /// In-memory IByteStream that stores its bytes in a StringBuffer as chars 0 to 255; read,
        /// write and setPosition all share the one position field.
        /// </summary>
        [JavaFlags(42)]
        [JavaInterfaces("1;com/ms/wfc/io/IByteStream;")]
        private class StringStream : IByteStream
        {
            private StringBuffer stringData;
            private int position;
            public StringStream()
            {
                stringData = new StringBuffer();
            }
            public StringStream(String input)
            {
                stringData = new StringBuffer();
stringData = new StringBuffer(input);
            }
            public virtual void close()
            {
                
            }
            public virtual bool canWrite()
            {
                bool result = true;
return result;
            }
            public virtual int read(sbyte[] buffer, int index, int count)
            {
                int length = 0;
// An empty stream asked for zero bytes at index 0 returns 0 and skips the range checks.
if (stringData.length() != 0 || index != 0 || count != 0)
{
	if (index >= stringData.length())
	{
		throw new IndexOutOfBoundsException("Attempt to access index " + index + " when data length is " + stringData.length());
	}
	if (index < 0)
	{
		throw new IndexOutOfBoundsException("Attempt to access index " + index);
	}
	// Copies from the shared position and stops at count or at the end of the data; the return
	// value is the number of bytes copied.
	for (length=0; (length<count && position<stringData.length()); length++)
	{
		buffer[length] = (sbyte)stringData.charAt(position++);
	}
}
return length;
            }
            public virtual void write(sbyte[] buffer, int index, int count)
            {
                int origIndex = 0;
stringData.ensureCapacity(position+count);
while (origIndex < count)
{
	// Writing past the end appends and writing inside the data overwrites; & 0xFF maps a signed
	// byte such as -23 to char 233.
	if (stringData.length() <= position)
	{
		stringData.append((char)(buffer[origIndex++] & 0xFF));
	}
	else 
	{
		stringData.setCharAt(position, (char)(buffer[origIndex++] & 0xFF));
	}
	position++;
}
            }
            public virtual bool canRead()
            {
                bool result = true;
return result;
            }
            public virtual bool canSeek()
            {
                bool result = true;
return result;
            }
            public virtual long getPosition()
            {
                long result = position;
return result;
            }
            public virtual void setPosition(long position)
            {
                this.position = (int)position;
            }
            public virtual void flush()
            {
                
            }
            public virtual long getLength()
            {
                long result = stringData.length();
return result;
            }
            public virtual void setLength(long length)
            {
                stringData.setLength((int)length);
            }
            public virtual String getBuffer()
            {
                String result = stringData.ToString();
return result;
            }
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override String ToString()
            {
                String _jCloneResult = ObjectImpl.jloToString(this);
return _jCloneResult;
            }
        }
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
return base.MemberwiseClone();
        }
        [JavaFlags(4227073)]
        public override String ToString()
        {
            String _jCloneResult = ObjectImpl.jloToString(this);
return _jCloneResult;
        }
    }
}

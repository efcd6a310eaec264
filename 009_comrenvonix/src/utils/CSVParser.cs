namespace com.renvonix.utils
{
	
	using System;
	using com.fenvovio.jgl;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.util;



    /** Class to import a CSV file into String - Row - Column object.
     * This is a light weight implementation no external parser is used.
     */
    public class CSVParser
    {
        private char DOUBLEQUOTE = '"';
        private char NEWLINE = '\n';
        private char CARRAIGERETURN = '\r';
        private java.io.BufferedReader streamReader;
        private java.io.InputStream inputStream;
        private char csvSeparator = ',';


        /**  Constructor. Opens the input stream.
        * @param inputStream The csv input stream
        */
        public CSVParser(java.io.InputStream inputStream)
        {
            this.inputStream = inputStream;
        }


        /** Set a new value separator.
         */
        public virtual void setSeparator(string inputString)
        {
            // Null or empty input keeps the current separator, and only the first character is
            // used, so "|;" sets '|'.
            if ((inputString != null) && (StringImpl.length(inputString) != 0))
                this.csvSeparator = StringImpl.toCharArray(inputString)[0];
        }



        /**Read the entire CSV file and parse into seq of seq data structures.*/
        public virtual com.fenvovio.jgl.Sequence parse()
        {
            // The result is a sequence of rows, each an Array of field strings.
            com.fenvovio.jgl.Sequence qCsvSeq = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Sequence rowSeq = new com.fenvovio.jgl.Array();
            bool quoteFlippedOn = false;
            java.lang.StringBuffer wordBuffer = new java.lang.StringBuffer();

            // A missing stream gives an empty result rather than an error.
            if (inputStream == null)
                return qCsvSeq;

            try
            { //Begin try-catch
                streamReader = new java.io.BufferedReader(new java.io.InputStreamReader(inputStream));
                // read returns -1 at end of stream, which becomes 65535 when cast to char; that is
                // the end marker tested below.
                char inChar = (char)streamReader.read();
                char inCharPeek;
                while (inChar != 65535)
                {
                    // One character of lookahead lets the parser tell a closing quote from a
                    // doubled one.
                    inCharPeek = (char)streamReader.read();
                    if (inChar == csvSeparator)
                    {
                        if (quoteFlippedOn)
                            wordBuffer.append(inChar);
                        else
                        {
                            rowSeq.add(com.ms.vjsharp.lang.StringImpl.createString(wordBuffer));
                            wordBuffer = new java.lang.StringBuffer();
                        }
                    } //end if inChar==csvSeparator
                    else if (inChar == DOUBLEQUOTE)
                    {
                        if (quoteFlippedOn)
                        {
                            if (inCharPeek == DOUBLEQUOTE)
                            {
                                // A doubled quote inside a quoted field is one literal quote, so
                                // "a""b" gives a"b. The peeked quote is consumed so it is not read
                                // again.
                                wordBuffer.append(DOUBLEQUOTE);
                                inChar = inCharPeek;
                                inCharPeek = (char)streamReader.read();
                            }
                            else if (inCharPeek != csvSeparator)
                            {
                                rowSeq.add(com.ms.vjsharp.lang.StringImpl.createString(wordBuffer));
                                wordBuffer = new java.lang.StringBuffer();
                                while (inCharPeek != 65535 && inCharPeek != csvSeparator
                                    && inCharPeek != NEWLINE && inCharPeek != CARRAIGERETURN)
                                {
                                    inChar = inCharPeek;
                                    inCharPeek = (char)streamReader.read();
                                }
                                quoteFlippedOn = false;
                            }
                            else
                                quoteFlippedOn = false;
                        }
                        else
                        {
                            // A quote opens a quoted field only at the start of a field, so ab"c
                            // keeps the quote as text.
                            if (wordBuffer.length() == 0)
                                quoteFlippedOn = true;
                            else
                                wordBuffer.append(inChar);
                        }
                    } //end if inChar==DOUBLEQUOTE
                    else if (inChar == NEWLINE || inChar == CARRAIGERETURN)
                    {
                        // Inside quotes, line breaks are part of the field.
                        if (quoteFlippedOn)
                            wordBuffer.append(inChar);
                        else
                        {
                            // An empty last field is not added, so "a,\n" gives the row {"a"}.
                            if (wordBuffer.length() != 0)
                                rowSeq.add(com.ms.vjsharp.lang.StringImpl.createString(wordBuffer));
                            wordBuffer = new java.lang.StringBuffer();

                            // Blank lines, and the '\n' of a "\r\n" pair, leave the row empty and
                            // add nothing.
                            if (rowSeq.size() > 0)
                            {
                                qCsvSeq.add(rowSeq);
                                rowSeq = new com.fenvovio.jgl.Array();
                            }
                        }

                    } //end if inChar=='\n'
                    else
                        wordBuffer.append(inChar);
                    inChar = inCharPeek;
                    if (inChar == 65535)
                        break;
                } //end while !=-1
                if (wordBuffer.length() != 0)
                    rowSeq.add(com.ms.vjsharp.lang.StringImpl.createString(wordBuffer));
                if (rowSeq.size() > 0)
                    qCsvSeq.add(rowSeq);
            } //End try
            catch (java.io.IOException)
            {//Begin catch
                // On a read error, the partial field and row are kept and returned with the rows
                // already read.
                rowSeq.add(StringImpl.createString(wordBuffer));
                qCsvSeq.add(rowSeq);
            }  //End catch
            catch (System.Exception)
            {
                // Any other failure still returns what was parsed so far.
            }
            return qCsvSeq;
        }



		/// <summary> Method for cloning this.  Invokes the the clone() method defined in the abstract
		/// class BaseObject automatically cloning all of the fields defined for this class.
		/// Fields are shallow copied, therefore if your data type has a mutable field or is a
		/// class containing mutable fields, you will have to override this method and deep copy
		/// the field as Java only performs a shallow copy in its clone method.
		/// </summary>
		/// <param name="none">.</param>
		/// <returns> A shallow copy of this Configuration
		/// </returns>
		/// <since> Renvonix - 7.0
		/// </since>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
[JavaFlags(4227077)]
public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			object theClone;
			theClone = base.MemberwiseClone();
			
			// Done

			return theClone;
		}
		
		
		/// <summary> Method for obtaining a string representation of this object.</summary>
		/// <param name="none">.</param>
		/// <returns> A string describing this object
		/// </returns>
		/// <since> Renvonix - 7.0
		/// </since>
		[JavaFlags(4227073)]
public override string ToString()
		{
			string theString;
			theString = ObjectImpl.jloToString(this);
			
			// Done

			return theString;
		}
	}
}

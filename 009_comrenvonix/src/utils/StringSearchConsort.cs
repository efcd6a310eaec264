/*
 * Matches a target string against a pattern in which * stands for any run of chars and ? for
 * exactly one. decodePatternString parses the pattern into a list of cards: one kind for *, one
 * for ? and one for each literal run. It keeps both the list and the pattern, so a repeated
 * pattern is not parsed again. isPatternMatched then walks the cards, moving a position through
 * the target, and at the end checks that the position sits where the card kinds require. The parse
 * works through the shared locator field, so getNextCharIndex, getNextNonCharIndex and
 * getNextNormalCard must run in that order within one parse.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.wfc.app;
using com.ms.win32;
using java.lang;
using com.fenvovio.jgl;
namespace com.renvonix.utils
{
    public sealed class StringSearchConsort
    {
        [com.ms.vjsharp.cor.JavaFlags(34), com.ms.vjsharp.cor.InnerAttribute]
        private class Card
        {
            /// <summary>
            /// Pattern position just after the * or ? of this card, or where a literal run starts.
            /// </summary>
            private int index;
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(32770)]
            private StringSearchConsort consort;
            public Card(StringSearchConsort outer, int index)
            {
                this.consort = outer;
                this.index = index;
            }
            public virtual int getIndex()
            {
                return this.index;
            }
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        [com.ms.vjsharp.cor.JavaFlags(34), com.ms.vjsharp.cor.InnerAttribute]
        private class WildCard : StringSearchConsort.Card
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(32770)]
            private StringSearchConsort consort;
            public WildCard(StringSearchConsort outer, int index) : base(outer, index)
            {
                this.consort = outer;
            }
        }
        [com.ms.vjsharp.cor.JavaFlags(34), com.ms.vjsharp.cor.InnerAttribute]
        private class QuestionCard : StringSearchConsort.Card
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(32770)]
            private StringSearchConsort consort;
            public QuestionCard(StringSearchConsort outer, int index) : base(outer, index)
            {
                this.consort = outer;
            }
        }
        [com.ms.vjsharp.cor.JavaFlags(34), com.ms.vjsharp.cor.InnerAttribute]
        private class NormalCard : StringSearchConsort.Card
        {
            private readonly string pattern;
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(32770)]
            private StringSearchConsort consort;
            public NormalCard(StringSearchConsort outer, int index, string pattern) : base(outer, index)
            {
                this.consort = outer;
                this.pattern = pattern;
            }
            public virtual int getLength()
            {
                return StringImpl.length(this.pattern);
            }
            public virtual string getPattern()
            {
                return this.pattern;
            }
        }
        /// <summary>
        /// These values match the codes isPatternMatched keeps in previousKind: 0 literal, 1
        /// wildcard, 2 question mark.
        /// </summary>
        private readonly int PATTERN_NORM = 0;
        private readonly int PATTERN_WILD = 1;
        private readonly int PATTERN_QUES = 2;
        /// <summary>
        /// Cards of the last decoded pattern, kept together with source as a cache.
        /// </summary>
        private com.fenvovio.jgl.Sequence searchCards;
        private string source;
        /// <summary>
        /// Parse cursor into source, reset to 0 at each decode.
        /// </summary>
        private int locator;
        public StringSearchConsort()
        {
            this.searchCards = new com.fenvovio.jgl.Array();
            this.source = null;
        }
        /// <summary>
        /// The second argument is the pattern and the first is the text tested. A * card and a ?
        /// card each add 1 to position; after a *, the next literal is searched for from
        /// position-1, so the star may match nothing.
        /// </summary>
        public bool isPatternMatched(string target, string source)
        {
            this.decodePatternString(source);
            bool isMatch = true;
            int position = 0;
            int previousKind = -1;
            com.fenvovio.jgl.ForwardIterator forwardIterator = this.searchCards.start();
            while (!forwardIterator.atEnd())
            {
                StringSearchConsort.Card card = (StringSearchConsort.Card)forwardIterator.get();
                if (card is StringSearchConsort.QuestionCard)
                {
                    position++;
                    // A ? right after a * keeps the wildcard mode, so the next literal is still
                    // searched for, but starting one char further on.
                    previousKind = previousKind == 1 ? 1 : 2;
                }
                else
                {
                    if (card is StringSearchConsort.WildCard)
                    {
                        previousKind = 1;
                        position++;
                    }
                    else
                    {
                        // This test is true while position is at most the target length, so a
                        // literal card after position has run past the end fails here.
                        if (StringImpl.length(target) + 1 - position > 0)
                        {
                            if (previousKind == 1)
                            {
                                // Uses the last occurrence, so the * takes as much as it can.
                                // Example: pattern *.txt on a.txt sets position 1 at the star,
                                // finds .txt at 1 in the whole text and moves position to 1+1+4-1
                                // = 5.
                                string rest = StringImpl.substring(target, position - 1, StringImpl.length(target));
                                int found = StringImpl.lastIndexOf(rest, ((StringSearchConsort.NormalCard)card).getPattern());
                                if (found == -1)
                                {
                                    return false;
                                }
                                position += found + ((StringSearchConsort.NormalCard)card).getLength() - 1;
                            }
                            else
                            {
                                // With no * before it, the literal must sit at position. The slice
                                // is clipped at the text end, so a slice shorter than the literal
                                // cannot start with it and the match fails.
                                int start = position;
                                position += ((StringSearchConsort.NormalCard)card).getLength();
                                if (position > StringImpl.length(target))
                                {
                                    position = StringImpl.length(target);
                                }
                                string part = StringImpl.substring(target, start, position);
                                if (!StringImpl.startsWith(part, ((StringSearchConsort.NormalCard)card).getPattern()))
                                {
                                    return false;
                                }
                            }
                            previousKind = 0;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                forwardIterator.advance();
            }
            // After a literal or ?, position must equal the text length: ?? on a ends at 2 and
            // fails. After a trailing *, position is one past where the star began, so a* on a
            // ends at 2 and still matches, while *? on an empty text ends at 2 and fails.
            if (previousKind != 1)
            {
                if (position != StringImpl.length(target))
                {
                    isMatch = false;
                }
            }
            else if (position - 1 > StringImpl.length(target))
            {
                isMatch = false;
            }
            return isMatch;
        }
        /// <summary>
        /// Example: a*?b gives a literal a, a wildcard, a question mark and a literal b.
        /// </summary>
        private void decodePatternString(string pattern)
        {
            StringSearchConsort.WildCard wildCard = null;
            StringSearchConsort.QuestionCard questionCard = null;
            StringSearchConsort.NormalCard card = null;
            this.locator = 0;
            // Rebuilds the cards only when the pattern differs from the cached one; an empty
            // pattern gives no cards, which matches only an empty target.
            if (this.source == null || !StringImpl.equals(this.source, pattern))
            {
                this.source = pattern;
                this.searchCards.clear();
                while (this.locator < StringImpl.length(this.source))
                {
                    char c = StringImpl.charAt(this.source, this.locator);
                    // After a * or ?, locator steps past it and getNextNormalCard tries to read a
                    // literal that follows directly.
                    if (c == '*')
                    {
                        this.locator++;
                        wildCard = new StringSearchConsort.WildCard(this, this.locator);
                        this.searchCards.add(wildCard);
                        card = this.getNextNormalCard();
                        if (card != null)
                        {
                            this.searchCards.add(card);
                        }
                    }
                    else
                    {
                        if (c == '?')
                        {
                            this.locator++;
                            questionCard = new StringSearchConsort.QuestionCard(this, this.locator);
                            this.searchCards.add(questionCard);
                            card = this.getNextNormalCard();
                            if (card != null)
                            {
                                this.searchCards.add(card);
                            }
                        }
                        else
                        {
                            // A literal char here always yields a card, because getNextCharIndex
                            // returns the locator at once and getNextNonCharIndex moves past at
                            // least that char.
                            card = this.getNextNormalCard();
                            if (card != null)
                            {
                                this.searchCards.add(card);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Moves locator past a * that follows a *, so a run such as "**" yields one card here and
        /// the rest are skipped; a ? or a single * stops it.
        /// </summary>
        private int getNextCharIndex()
        {
            while (this.locator < StringImpl.length(this.source))
            {
                char c = StringImpl.charAt(this.source, this.locator);
                if (c != '?' && c != '*')
                {
                    return this.locator;
                }
                if (c == '?' || this.locator == 0 || StringImpl.charAt(this.source, this.locator - 1) != '*')
                {
                    return -1;
                }
                this.locator++;
            }
            return -1;
        }
        /// <summary>
        /// Reads the literal run starting at locator. start comes from getNextCharIndex, and end
        /// from getNextNonCharIndex or the pattern end when no * or ? follows; returns null when no
        /// literal starts here.
        /// </summary>
        private StringSearchConsort.NormalCard getNextNormalCard()
        {
            int start = this.getNextCharIndex();
            int end = this.getNextNonCharIndex();
            StringSearchConsort.NormalCard result;
            if (start < 0)
            {
                result = null;
            }
            else
            {
                if (end < 0)
                {
                    end = StringImpl.length(this.source);
                }
                if (end - start > 0)
                {
                    string pattern = StringImpl.substring(this.source, start, end);
                    result = new StringSearchConsort.NormalCard(this, start, pattern);
                }
                else
                {
                    result = null;
                }
            }
            return result;
        }
        /// <summary>
        /// Advances locator to the next * or ? and returns its index, or -1 at the pattern end.
        /// </summary>
        private int getNextNonCharIndex()
        {
            while (this.locator < StringImpl.length(this.source))
            {
                char c = StringImpl.charAt(this.source, this.locator);
                if (c == '?' || c == '*')
                {
                    return this.locator;
                }
                this.locator++;
            }
            return -1;
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
        public object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}

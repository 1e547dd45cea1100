/*
 * Tests a line's Headgear text: with one character the whole string must equal it, and with
 * several characters the line passes when any one of them appears.
 */
using System;
using System.Text;
using MIROLIX.Common.Types;
using MIROLIX.Common.Comparison;

namespace App.Printing {
    public class CharacterFilter : ILineFilter {

        private char[] characters;
        public CharacterFilter(char character)
            : this(new char[] { character }) {
        }
        public CharacterFilter(char[] characters) {
            this.characters = characters;
        }

        /// <summary>
        /// With the single character 'L', Headgear "L" passes but "LB" fails; with {'L','B'}, "LB"
        /// passes because IndexOfAny finds 'L'.
        /// </summary>
        public bool Test(PPLine line) {

            if (characters.Length == 1) {
                string rateString = line.Headgear;
                return rateString == characters[0].ToString();
            }
            else
                return line.Headgear.IndexOfAny(this.characters) != -1;
        }



        /// <summary>
        /// A two-character set gets its own label; otherwise the first character picks the label.
        /// </summary>
        public string Name {
            get {
                if (characters.Length == 2)
                    return StringTable.GetString(42262);
                else  if (characters[0] == 'L')
                    return StringTable.GetString(42296);
                return StringTable.GetString(42287);
            }
        }

        public string Category {
            get {
                return StringTable.GetString(15271);
            }
        }
    }
}

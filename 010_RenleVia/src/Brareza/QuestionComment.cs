/*
 * Plain mutable holder of thirteen public byte fields: a mode, a flag, ten type slots and a count,
 * with no logic.
 */
using System.Runtime.CompilerServices;

namespace RenleVia.Brareza
{
    public class QuestionComment
    {
        public byte Mode;
        public byte Flag;
        public byte Type1;
        public byte Type2;
        public byte Type3;
        public byte Type4;
        public byte Type5;
        public byte Type6;
        public byte Type7;
        public byte Type8;
        public byte Type9;
        public byte Type10;
        /// <summary>
        /// No code here ties Count to how many Type fields are filled.
        /// </summary>
        public byte Count;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public QuestionComment() { }
    }
}

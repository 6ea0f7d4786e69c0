/*
 * Carries a list of JSON tokens, the picture source they came from, and a position within that
 * list. RecordExamCount is derived from the list and gives 0 when the list is null instead of
 * throwing.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Entity.Bean
{
    public class RecordExamsContext
    {
        private PictureSourceType _pictureSourceType;
        private List<JToken> _tokens;
        private int _recordExamIndex;

        /// <summary>
        /// RecordExamIndex is not set here, so it starts at 0. The list is stored by reference, so
        /// later changes to the caller's list show up in Tokens and RecordExamCount; nothing checks
        /// that the index stays below the count.
        /// </summary>
        public RecordExamsContext(PictureSourceType pictureSourceType, List<JToken> tokens)
        {
            _pictureSourceType = pictureSourceType;
            _tokens = tokens;
        }

        public int RecordExamCount
        {
            get
            {
                if (_tokens == null)
                {
                    return 0;
                }
                return _tokens.Count;
            }
        }

        public PictureSourceType PictureSourceType
        {
            get
            {
                return _pictureSourceType;
            }
            set
            {
                _pictureSourceType = value;
            }
        }

        public List<JToken> Tokens
        {
            get
            {
                return _tokens;
            }
            set
            {
                _tokens = value;
            }
        }

        public int RecordExamIndex
        {
            get
            {
                return _recordExamIndex;
            }
            set
            {
                _recordExamIndex = value;
            }
        }

    }
}

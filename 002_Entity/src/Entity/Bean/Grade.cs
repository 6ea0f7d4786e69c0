/*
 * Phase holds a code, a name and an ordering number. Grade inherits these and adds a local integer
 * id, a server string id and a grade name, so every Grade also carries the Phase fields.
 */
#region Using Directives


#endregion

namespace Entity.Bean
{
    public class Phase
    {
        #region Private Fileds

        private string _phaseCode;
        private string _phaseName;
        private int _sequence;



        #endregion

        #region Properties

        public string PhaseCode
        {
            get { return _phaseCode; }
            set { _phaseCode = value; }
        }

        public string PhaseName
        {
            get { return _phaseName; }
            set { _phaseName = value; }
        }

        /// <summary>
        /// Sequence is a plain integer with no checks; nothing here sorts by it or keeps values
        /// unique.
        /// </summary>
        public int Sequence
        {
            get { return _sequence; }
            set { _sequence = value; }
        }


        #endregion
    }

    public class Grade : Phase
    {
        #region Private Fileds

        /// <summary>
        /// The local id is an int while the server id is a string, so the two are kept apart and
        /// are never compared here.
        /// </summary>
        private int _localGradeId;
        private string _serverGradeId;
        private string _gradeName;

        #endregion

        #region Properties

        public int LocalGradeId
        {
            get { return _localGradeId; }
            set { _localGradeId = value; }
        }

        public string ServerGradeId
        {
            get { return _serverGradeId; }
            set { _serverGradeId = value; }
        }

        public string GradeName
        {
            get { return _gradeName; }
            set { _gradeName = value; }
        }



        #endregion
    }
}

/*
 * Holds two display strings, one for a function button and one for an answer button, set either
 * through the two-argument constructor or through the properties.
 */
namespace RenleVia.Wacom.PendoBtap
{
    /// <summary>
    /// 追加键
    /// </summary>
    public class PendoButtonContent
    {
        private string _functionButtonText;

        private string _answerButtonText;

        /// <summary>
        /// Leaves both texts null until the properties are assigned.
        /// </summary>
        public PendoButtonContent()
        {
        }

        public PendoButtonContent(string functionButtonText, string answerButtonText)
        {
            _functionButtonText = functionButtonText;
            _answerButtonText = answerButtonText;
        }

        public string FunctionButtonText
        {
            get { return _functionButtonText; }
            set { _functionButtonText = value; }
        }

        public string AnswerButtonText
        {
            get { return _answerButtonText; }
            set { _answerButtonText = value; }
        }
    }
}

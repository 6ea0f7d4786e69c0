/*
 * Brareza question kinds, with None as the zero default value.
 */
namespace RenleVia.Brareza
{
	public enum BrarezaQuestionType
	{
		None,
		SingleChoice,
		MultipleChoice,
		TrueOrFalse
	}
}

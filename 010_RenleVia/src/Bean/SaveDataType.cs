/*
 * Reasons for saving data, numbered from EndAnswer one to UploadNote four.
 */
namespace RenleVia.Bean
{
	public enum SaveDataType
	{
		EndAnswer = 1,
		StopAnswer,
		EndNote,
		UploadNote
	}
}

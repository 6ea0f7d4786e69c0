/*
 * Names the point segment kind; Exam is the only member, valued one.
 */
namespace RenleVia.Bean
{
	public enum PointSegmentType
	{
		Exam = 1
	}
}

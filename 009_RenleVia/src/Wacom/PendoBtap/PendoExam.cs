/*
 * Declares an empty public class with no fields or methods.
 */
using System.Collections.Concurrent; 

namespace RenleVia.Wacom.PendoBtap
{
    public class PendoExam
    { 
    }
}

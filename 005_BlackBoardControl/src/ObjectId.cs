using System.Runtime.CompilerServices;

namespace BlackBoardControl
{
    /// <summary>
    /// Identifies an object by a numeric id, by a name, or by both; the constructors that take one
    /// value leave the other at its default.
    /// </summary>
    public class ObjectId
    {
        string m_name;
        int m_id;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectId(int id, string name)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectId(int id)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectId(string name)
        {
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public int Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }
    }
}

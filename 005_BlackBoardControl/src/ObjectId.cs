/*
 * Pairs an integer id with a name. Either can be given alone, leaving the other at 0 or null, and
 * both stay settable through the properties.
 */
using System.Runtime.CompilerServices;

namespace BlackBoardControl
{
    public class ObjectId
    {
        string m_name;
        int m_id;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectId(int id, string name)
        {
            this.m_id = id;
            this.m_name = name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectId(int id)
        {
            this.m_id = id;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectId(string name)
        {
            this.m_name = name;
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_name; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_name = value; }
        }

        public int Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_id; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_id = value; }
        }
    }
}

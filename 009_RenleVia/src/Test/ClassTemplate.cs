using System;

namespace RenleVia.Test
{
    /// <summary>
    ///     类模板
    /// </summary>
    public class ClassTemplate
    {
        /// <summary>
        ///     静态锁
        /// </summary>
        private static readonly object locker = new object();

        /// <summary>
        ///     当前类的实例，单例模式
        /// </summary>
        private static ClassTemplate _instance = null;

        /// <summary>
        ///     测试成员变量
        /// </summary>
        private string _field1;

        /// <summary>
        ///     构造函数（公有，私有）
        /// </summary>
        public ClassTemplate()
        {
        }

        /// <summary>
        /// Declared but raised nowhere in this class; handlers added to it are never called.
        /// </summary>
        public event EventHandler TestEventChanged;

        /// <summary>
        ///     获取当前实例
        /// </summary>
        public static ClassTemplate Instance => default(ClassTemplate);

        /// <summary>
        ///     重写ToString方法
        /// </summary>
        public override string ToString()
        {
            // Returns null instead of a description, so string concatenation shows it as empty.
            return null;
        }

        #region Public Properties

        /// <summary>
        ///     测试属性
        /// </summary>
        public string Field1 => default(string);

        #endregion

        /// <summary>
        ///     测试公有方法
        /// </summary>
        public void TestPublicMethod()
        {
        }

        /// <summary>
        ///     测试私有方法
        /// </summary>
        private void TestPrivateMethod()
        {
        }
    }
}

using Entity.Bean;
using System;

namespace RenleVia.Bean
{
    /// <summary>
    /// TA(笔迹)的信息 (引用直接修改内部属性会导致不触发事件)
    /// </summary>
    public class TaInfo
    {

        /// <summary>
        /// 活动页 主界面
        /// </summary>
        public const string MainPageTabPrepare = "prepare";

        /// <summary>
        /// 听课页 主界面
        /// </summary>
        public const string MainPageTabAttend = "attend";

        /// <summary>
        /// tab主界面值更改事件
        /// </summary>
        public event EventHandler<ValueChangedEventArgs<string>> UserMainPageTabChanged;

        /// <summary>
        /// 用户全局工具栏状态事件
        /// </summary>
        public event EventHandler<ValueChangedEventArgs<UserGlobalbarStatus>> UserGlobalbarStatusChanged;

        /// <summary>
        /// 当前用户班级关系事件
        /// </summary>
        public event EventHandler<ValueChangedEventArgs<string>> UserCurrentClassIdChanged;

        /// <summary>
        /// tab界面(活动listview|听课tree)
        /// </summary>
        private string _userMainPageTab;

        /// <summary>
        /// 用户全局工具栏状态
        /// </summary>
        private UserGlobalbarStatus _userGlobalbarStatus;

        /// <summary>
        /// 当前班级id
        /// </summary>
        private string _userCurrentClassId = "";

        /// <summary>
        /// 刚开始安装, 或者还没有请求到数据 (AppUtils.GetTaInfo)
        /// </summary>
        public bool intro;

        /// <summary>
        /// 还没有日历数据
        /// </summary>
        public bool common_rili;

        /// <summary>
        /// 还没有人事数据
        /// </summary>
        public bool rsshuju;

        /// <summary>
        /// 构造器
        /// </summary>
        public TaInfo() {
            
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="dataFullFileName">用户的data路径</param>
        public TaInfo(string dataFullFileName) {

        }


        /// <summary>
        /// tab主界面
        /// </summary>
        public string UserMainPageTab
        {
            // Starts as null, so both tab checks below return false until the value is set.
            get { return _userMainPageTab ; }
            // The event fires on every assignment, even when the value is unchanged; the event
            // args carry the new value only.
            set { _userMainPageTab = value; OnUserMainPageTabChanged(new ValueChangedEventArgs<string>(null, _userMainPageTab)); }
        }



        /// <summary>
        /// 用户的全局工具栏
        /// </summary>
        public UserGlobalbarStatus UserGlobalbarStatus
        {
            get { return _userGlobalbarStatus ; }
            // Raised only when the whole object is replaced; changing its members through the
            // reference raises nothing.
            set { _userGlobalbarStatus = value; OnUserGlobalbarStatusChanged(new ValueChangedEventArgs<UserGlobalbarStatus>(null, _userGlobalbarStatus)); }
        }
        

        /// <summary>
        /// 当前用户班级关系
        /// </summary>
        public string UserCurrentClassId
        {
            get { return _userCurrentClassId ; }
            // Starts as an empty string rather than null, and the setter also fires on every
            // assignment.
            set { _userCurrentClassId = value; OnUserCurrentClassIdChanged(new ValueChangedEventArgs<string>(null, _userCurrentClassId)); }
        }
        
       

        /// <summary>
        /// 当前界面正处于听课界面
        /// </summary>
        /// <returns>true 是，false 否</returns>
        public bool IsTaMainPageTabAttend()
        {
            // Equals is called on the constant, so a null tab gives false instead of throwing.
            return MainPageTabAttend.Equals(UserMainPageTab);
        }

        /// <summary>
        /// 当前界面正处于活动界面
        /// </summary>
        /// <returns>true 是，false 否</returns>
        public bool IsTaMainPageTabPrepare()
        {
            return MainPageTabPrepare.Equals(UserMainPageTab);
        }


        /// <summary>
        /// 当tab主界面发生改变
        /// </summary>
        /// <param name="e"></param>
        private void OnUserMainPageTabChanged(ValueChangedEventArgs<string> e)
        {
            // Checks for subscribers first, because invoking a null event would throw.
            if (UserMainPageTabChanged != null)
            {
                UserMainPageTabChanged(this, e);
            }
        }

        /// <summary>
        /// 当全局工具栏状态发送改变
        /// </summary>
        /// <param name="e"></param>
        private void OnUserGlobalbarStatusChanged(ValueChangedEventArgs<UserGlobalbarStatus> e)
        {
            if (UserGlobalbarStatusChanged != null) {
                UserGlobalbarStatusChanged(this, e);
            }
        }

        private void OnUserCurrentClassIdChanged(ValueChangedEventArgs<string> e)
        {
            if (UserCurrentClassIdChanged != null)
            {
                UserCurrentClassIdChanged(this, e);
            }
        }
    }
}

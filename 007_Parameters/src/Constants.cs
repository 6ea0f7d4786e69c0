namespace Parameters
{
    /// <summary>
    /// Every string here is a section or key name inside the INI file, so renaming a value breaks
    /// lookups in existing config files. Change only the C# name, or change the file at the same
    /// time. CONFIG_FILE_NAME is resolved next to the executing assembly, not the working
    /// directory.
    /// </summary>
    public class Constants
    {
        #region 配置文件
        /// <summary>
        /// 配置文件的位置
        /// </summary>
        public const string CONFIG_FILE_NAME = "Config.ini";
        #endregion


        #region 配置文件中涉及到的skin的section名
        /// <summary>
        /// 水印资源区
        /// </summary>
        public const string SKIN_Water_Mark = "Water_Mark";

        /// <summary>
        /// 版权声明
        /// </summary>
        public const string SKIN_CopyRight_Mark = "CopyRight_Mark";

        /// <summary>
        /// 按钮非选中
        /// </summary>
        public const string SKIN_Button_Default = "Button_Default";

        /// <summary>
        /// 按钮选中
        /// </summary>    
        public const string SKIN_Button_Highlighted = "Button_Highlighted";
        

        /// <summary>
        /// 按钮开始选中
        /// </summary>
        public const string SKIN_Button_Active = "Button_Active";

        /// <summary>
        /// 按钮暂停
        /// </summary>
        public const string SKIN_Button_Paused = "Button_Paused";

        /// <summary>
        /// 按钮取消暂停
        /// </summary>
        public const string SKIN_Button_UnPause = "Button_UnPause";

        /// <summary>
        /// 按钮录制
        /// </summary>
        public const string SKIN_Button_Record = "Button_Record";

        /// <summary>
        /// 按钮停止
        /// </summary>
        public const string SKIN_Button_Stop = "Button_Stop";

        /// <summary>
        /// 按钮回放
        /// </summary>
        public const string SKIN_Button_Play = "Button_Play";
        
        /// <summary>
        /// 按钮上传
        /// </summary>
        public const string SKIN_Button_Upload = "Button_Upload";

        /// <summary>
        /// 按钮大按钮：默认
        /// </summary>
        public const string SKIN_Button_Big_Default = "Button_Big_Default";

        /// <summary>
        /// 按钮大按钮：选中
        /// </summary>
        public const string SKIN_Button_Big_Highlighted = "Button_Big_Highlighted";


        /// <summary>
        /// 按钮清除
        /// </summary>
        public const string SKIN_Button_Clear = "Button_Clear";

        /// <summary>
        /// 按钮橡皮
        /// </summary>
        public const string SKIN_Button_EraserBlack = "Button_EraserBlack";

        /// <summary>
        /// 按钮橡皮Icon
        /// </summary>
        public const string SKIN_Button_EraserIcon = "Button_EraserIcon";

        /// <summary>
        /// 按钮图片
        /// </summary>
        public const string SKIN_Button_ImageAdd = "Button_ImageAdd";

        /// <summary>
        /// 按钮文本
        /// </summary>
        public const string SKIN_Button_MenuText = "Button_MenuText";

        /// <summary>
        /// 按钮撤消
        /// </summary>
        public const string SKIN_Button_Undo = "Button_Undo";
        
        /// <summary>
        /// Ribbon:非按下
        /// </summary>
        public const string SKIN_Ribbon_Default = "Ribbon_Default";

        /// <summary>
        /// Ribbon：按下
        /// </summary>
        public const string SKIN_Ribbon_Depressed = "Ribbon_Depressed";

        /// <summary>
        /// Ribbon隐藏：非按下
        /// </summary>
        public const string SKIN_Ribbon_Hidden_Default = "Ribbon_Hidden_Default";

        /// <summary>
        /// Ribbon隐藏：按下
        /// </summary>
        public const string SKIN_Ribbon_Hidden_Depressed = "Ribbon_Hidden_Depressed";

        /// <summary>
        /// 颜色-画笔1
        /// </summary>
        public const string SKIN_Color_Pen1 = "Color_Pen1";

        /// <summary>
        /// 颜色-画笔2
        /// </summary>
        public const string SKIN_Color_Pen2 = "Color_Pen2";

        /// <summary>
        /// 颜色-画笔3
        /// </summary>
        public const string SKIN_Color_Pen3 = "Color_Pen3";

        /// <summary>
        /// 颜色-画笔4
        /// </summary>
        public const string SKIN_Color_Pen4 = "Color_Pen4";

        /// <summary>
        /// 颜色-画笔5
        /// </summary>
        public const string SKIN_Color_Pen5 = "Color_Pen5";

        /// <summary>
        /// 颜色-画笔6
        /// </summary>
        public const string SKIN_Color_Pen6 = "Color_Pen6";

        /// <summary>
        /// 颜色-画笔7
        /// </summary>
        public const string SKIN_Color_Pen7 = "Color_Pen7";

        /// <summary>
        /// 颜色-选择状态下，没有选中任何图元
        /// </summary>
        public const string SKIN_Color_UnSelect = "Color_UnSelect";

        /// <summary>
        /// 颜色-0号选定色
        /// </summary>
        public const string SKIN_Color_Arrow0 = "Color_Arrow0";

        /// <summary>
        /// 颜色-1号选定色
        /// </summary>
        public const string SKIN_Color_Arrow1 = "Color_Arrow1";

        /// <summary>
        /// 颜色-2号选定色
        /// </summary>
        public const string SKIN_Color_Arrow2 = "Color_Arrow2";

        /// <summary>
        /// 颜色-3号选定色
        /// </summary>
        public const string SKIN_Color_Arrow3 = "Color_Arrow3";

        /// <summary>
        /// 颜色-4号选定色
        /// </summary>
        public const string SKIN_Color_Arrow4 = "Color_Arrow4";

        /// <summary>
        /// 颜色-5号选定色
        /// </summary>
        public const string SKIN_Color_Arrow5 = "Color_Arrow5";

        /// <summary>
        /// 颜色-6号选定色
        /// </summary>
        public const string SKIN_Color_Arrow6 = "Color_Arrow6";

        /// <summary>
        /// 颜色-7号选定色
        /// </summary>
        public const string SKIN_Color_Arrow7 = "Color_Arrow7";

        /// <summary>
        /// 切换面板
        /// </summary>
        public const string SKIN_Switch_Panel = "Switch_panel";

        /// <summary>
        /// 切换面板 页1：红色点标记
        /// </summary>
        public const string SKIN_Switch_Page1 = "Switch_Page1";

        /// <summary>
        /// 切换面板 页2：红色点标记
        /// </summary>
        public const string SKIN_Switch_Page2 = "Switch_Page2";

        /// <summary>
        /// 切换面板 页3：红色点标记
        /// </summary>
        public const string SKIN_Switch_Page3 = "Switch_Page3";

        /// <summary>
        /// 切换面板 页4：红色点标记
        /// </summary>
        public const string SKIN_Switch_Page4 = "Switch_Page4";

        /// <summary>
        /// 切换面板 页5：红色点标记
        /// </summary>
        public const string SKIN_Switch_Page5 = "Switch_Page5";

        /// <summary>
        /// 切换面板 页6：红色点标记
        /// </summary>
        public const string SKIN_Switch_Page6 = "Switch_Page6";

        /// <summary>
        /// 切换面板 页7：红色点标记
        /// </summary>
        public const string SKIN_Switch_Page7 = "Switch_Page7";

        /// <summary>
        /// 切换面板 页8：红色点标记
        /// </summary>
        public const string SKIN_Switch_Page8 = "Switch_Page8";

        /// <summary>
        /// 切换面板 页9：红色点标记
        /// </summary>
        public const string SKIN_Switch_Page9 = "Switch_Page9";

        /// <summary>
        /// 切换面板 页1：页数量（数字）
        /// </summary>
        public const string SKIN_Switch_PageNo1 = "Switch_PageNo1";

        /// <summary>
        /// 切换面板 页2：页数量（数字）
        /// </summary>
        public const string SKIN_Switch_PageNo2 = "Switch_PageNo2";

        /// <summary>
        /// 切换面板 页3：页数量（数字）
        /// </summary>
        public const string SKIN_Switch_PageNo3 = "Switch_PageNo3";

        /// <summary>
        /// 切换面板 页4：页数量（数字）
        /// </summary>
        public const string SKIN_Switch_PageNo4 = "Switch_PageNo4";

        /// <summary>
        /// 切换面板 页5：页数量（数字）
        /// </summary>
        public const string SKIN_Switch_PageNo5 = "Switch_PageNo5";

        /// <summary>
        /// 切换面板 页6：页数量（数字）
        /// </summary>
        public const string SKIN_Switch_PageNo6 = "Switch_PageNo6";

        /// <summary>
        /// 切换面板 页7：页数量（数字）
        /// </summary>
        public const string SKIN_Switch_PageNo7 = "Switch_PageNo7";

        /// <summary>
        /// 切换面板 页8：页数量（数字）
        /// </summary>
        public const string SKIN_Switch_PageNo8 = "Switch_PageNo8";

        /// <summary>
        /// 切换面板 页9：页数量（数字）
        /// </summary>
        public const string SKIN_Switch_PageNo9 = "Switch_PageNo9";

        /// <summary>
        /// 切换面板 页1的按钮
        /// </summary>
        public const string SKIN_Switch_Page1_Button = "Switch_Page1_Button";

        /// <summary>
        /// 切换面板 页2的按钮
        /// </summary>
        public const string SKIN_Switch_Page2_Button = "Switch_Page2_Button";

        /// <summary>
        /// 切换面板 页3的按钮
        /// </summary>
        public const string SKIN_Switch_Page3_Button = "Switch_Page3_Button";

        /// <summary>
        /// 切换面板 页4的按钮
        /// </summary>
        public const string SKIN_Switch_Page4_Button = "Switch_Page4_Button";

        /// <summary>
        /// 切换面板 页5的按钮
        /// </summary>
        public const string SKIN_Switch_Page5_Button = "Switch_Page5_Button";

        /// <summary>
        /// 切换面板 页6的按钮
        /// </summary>
        public const string SKIN_Switch_Page6_Button = "Switch_Page6_Button";

        /// <summary>
        /// 切换面板 页7的按钮
        /// </summary>
        public const string SKIN_Switch_Page7_Button = "Switch_Page7_Button";

        /// <summary>
        /// 切换面板 页8的按钮
        /// </summary>
        public const string SKIN_Switch_Page8_Button = "Switch_Page8_Button";

        /// <summary>
        /// 切换面板 页9的按钮
        /// </summary>
        public const string SKIN_Switch_Page9_Button = "Switch_Page9_Button";

        /// <summary>
        /// 菜单-背景色
        /// </summary>
        public const string SKIN_Menu_Background = "Menu_Background";

        /// <summary>
        /// 菜单-新建
        /// </summary>
        public const string SKIN_Menu_New = "Menu_New";

        /// <summary>
        /// 菜单-导入
        /// </summary>
        public const string SKIN_Menu_Open = "Menu_Open";

        /// <summary>
        /// 菜单-导出为视频文件
        /// </summary>
        public const string SKIN_Menu_Export_Video = "Menu_Export_Video";

        /// <summary>
        /// 菜单-退出
        /// </summary>
        public const string SKIN_Menu_Exit = "Menu_Exit";

        /// <summary>
        /// 菜单-关于
        /// </summary>
        public const string SKIN_Menu_About = "Menu_About";

        /// <summary>
        /// 菜单-帮助
        /// </summary>
        public const string SKIN_Menu_Help = "Menu_Help";
        
        /// <summary>
        /// 菜单-插入图片背景色
        /// </summary>
        public const string SKIN_Menu_Insert_Pic_Background = "Menu_Insert_Pic_Background";

        /// <summary>
        /// 菜单-插入本地图片
        /// </summary>
        public const string SKIN_Menu_Insert_Local_Pic = "Menu_Insert_Local_Pic";

        /// <summary>
        /// 菜单-插入在线图片
        /// </summary>
        public const string SKIN_Menu_Insert_Online_Pic = "Menu_Insert_Online_Pic";

        /// <summary>
        /// 对话框-退出按钮
        /// </summary>
        public const string SKIN_Dlg_Cancel = "Dlg_Cancel";
        
        /// <summary>
        /// 对话框-提示框
        /// </summary>
        public const string SKIN_Dlg_MessageBox = "Dlg_MessageBox";

        /// <summary>
        /// 对话框-关于背景色
        /// </summary>
        public const string SKIN_Dlg_About_Background = "Dlg_About_Background";

        /// <summary>
        /// 对话框-保存文件背景色
        /// </summary>
        public const string SKIN_Dlg_Save_Background = "Dlg_Save_Background";

        /// <summary>
        /// 对话框-导出为视频文件
        /// </summary>
        public const string SKIN_Dlg_ExportVideo_Background =  "Dlg_Export_Video_Background";

        /// <summary>
        /// 对话框-上传课件背景色
        /// </summary>
        public const string SKIN_Dlg_Upload_Background = "Dlg_Upload_Background";

        /// <summary>
        /// 对话框-帮助
        /// </summary>
        public const string SKIN_Dlg_Help_Background = "Dlg_Help_Background";

        /// <summary>
        /// 对话框-关闭按钮
        /// </summary>
        public const string SKIN_Dlg_Close = "Dlg_Close";

        /// <summary>
        /// 对话框-保存文件按钮
        /// </summary>
        public const string SKIN_Dlg_Save = "Dlg_Save";

        /// <summary>
        /// 下载图片背景
        /// </summary>
        public const string SKIN_Dlg_Download_Pic_Background = "Dlg_Download_Pic_Background";

        /// <summary>
        /// 插入图片对话框 确认按钮
        /// </summary>
        public const string SKIN_Insert_Ok = "Insert_Ok";

        /// <summary>
        /// 插入图片对话框 取消按钮
        /// </summary>
        public const string SKIN_Insert_Cancel = "Insert_Cancel";

        /// <summary>
        /// 截取对话框背景
        /// </summary>
        public const string SKIN_Crop_Image = "Crop_Image";

        /// <summary>
        /// 旋转对话框背景
        /// </summary>
        public const string SKIN_Rotate_Image = "Rotate_Image";

        /// <summary>
        /// 查看大图背景
        /// </summary>
        public const string SKIN_Exam_Image = "Exam_Image";

        /// <summary>
        /// 录制界面查看大图背景色
        /// </summary>
        public const string SKIN_Record_Exam_Image = "Record_Exam_Image";

        /// <summary>
        /// 插入图片对话框 确认按钮 英文版
        /// </summary>
        public const string SKIN_Insert_Ok_EN = "Insert_Ok_EN";

        /// <summary>
        /// 插入图片对话框 取消按钮 英文版
        /// </summary>
        public const string SKIN_Insert_Cancel_EN = "Insert_Cancel_EN";

        /// <summary>
        /// 截取对话框背景 英文版
        /// </summary>
        public const string SKIN_Crop_Image_EN = "Crop_Image_EN";

        /// <summary>
        /// 旋转对话框背景 英文版
        /// </summary>
        public const string SKIN_Rotate_Image_EN = "Rotate_Image_EN";

        /// <summary>
        /// 录制界面查看大图背景色 英文版
        /// </summary>
        public const string SKIN_Record_Exam_Image_EN = "Record_Exam_Image_EN";
        #endregion

        #region 配置文件中涉及到的各个section

        /// <summary>
        /// 配置文件中：通用配置段
        /// </summary>
        public const string MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG = "GeneralConfig";


        /// <summary>
        /// 配置文件中：界面皮肤段
        /// </summary>
        public const string MAIN_CONFIG_KEY_SECTION_SKIN_CONFIG = "Skin";


        /// <summary>
        /// 配置文件中：网站配置
        /// </summary>
        public const string MAIN_CONFIG_KEY_SECTION_WEBSITE_CONFIG = "WebsiteConfig";
        #endregion

        #region 配置文件中涉及到的通用配置 前缀：CONFIG
        /// <summary>
        /// 录制文件的临时目录名
        /// </summary>
        public const string CONFIG_TEMP_DIRECTORY = "TEMP_DIRECTORY";

        /// <summary>
        /// 特征点暂存文件名
        /// </summary>
        public const string CONFIG_TEMP_DATA_FILE = "TEMP_DATA_FILE";

        /// <summary>
        /// 配置：录制界面和回放界面是否记录语音 0:否, 非0：是，缺省为开(网站配置不支持此项)
        /// </summary>
        public const string CONFIG_SOUND_FLAG = "SOUND_FLAG";

        /// <summary>
        /// 配置：回放时是否让滑动面板一直显示(网站配置不支持此项)
        /// </summary>
        public const string CONFIG_PLAY_HIDE_FLAG = "PLAY_HIDE_FLAG";

        /// <summary>
        /// 检查更新url的请求头
        /// </summary>
        public const string CONFIG_UPDATE_REQUEST_HEADER = "UpdateRequestHead";

        /// <summary>
        /// 检查更新url的host
        /// </summary>
        public const string CONFIG_UPDATE_HOST = "UpdateHost";

        /// <summary>
        /// 检查更新url的uri
        /// </summary>
        public const string CONFIG_UPDATE_URI = "UpdateUri";

        /// <summary>
        /// 检查更新url的ContentType
        /// </summary>
        public const string CONFIG_UPDATE_CONTENTTYPE = "UpdateContentType";

        /// <summary>
        /// 检查更新url的Method
        /// </summary>
        public const string CONFIG_UPDATE_METHOD = "UpdateMethod";

        /// <summary>
        /// 检查更新url的软件标识
        /// </summary>
        public const string CONFIG_UPDATE_SCODE = "UpdateScode";

        /// <summary>
        /// 检查更新url的版本号
        /// </summary>
        public const string CONFIG_UPDATE_VERSION = "UpdateVersion";

        /// <summary>
        /// 我们支持url
        /// </summary>
        public const string CONFIG_ABOUT_US_URL = "AboutUsUrl";

        /// <summary>
        /// TA UIDL.css JS 下载网址，用于ACTS文件的渲染
        /// </summary>
        public const string CONFIG_TA_WEBSOCKET_URL = "TAWebSocketUrl";

        /// <summary>
        /// 版权声明-UserID
        /// </summary>
        public const string CONFIG_COPYRIGHT_USERID = "UserID";

        /// <summary>
        /// 版权声明-激活码
        /// </summary>
        public const string CONFIG_COPYRIGHT_ACTIVECODE = "ActiveCode";

        /// <summary>
        /// 安装序列号
        /// </summary>
        public const string CONFIG_LICENSE_FILE = "LicenseFile";

        /// <summary>
        /// 帮助文件
        /// </summary>
        public const string CONFIG_HELP_FILE = "HelpFile";

        /// <summary>
        /// 数据交换接口地址
        /// </summary>
        public const string CONFIG_API_URL = "ApiUrl";

        /// <summary>
        /// 运行日志记录地址
        /// </summary>
        public const string CONFIG_LOGEVENT_URL = "LogEventUrl";
        /// <summary>
        /// 调试标记
        /// </summary>
        public const string CONFIG_DEBUG_FLAG = "DebugFlag";

        /// <summary>
        /// 握笔通信速率(115200或460800)
        /// </summary>
        public const string CONFIG_BAUD_RATE = "BaudRate";

        /// <summary>
        /// 握笔通信数据缓存区保存数据量(4096字节或8192字节)
        /// </summary>
        public const string CONFIG_RECEIVE_BUFFER_SIZE = "ReceiveBufferSize";

        /// <summary>
        /// 握笔连接方式：1-自动连接，默认为1(0：未设置；1：自动连接)   2、手动连接
        ///  (网站配置不支持此项)
        /// </summary>
        public const string CONFIG_TM_CONNECT_POLICY = "TmConnectPolicy";

        /// <summary>
        /// 设置语言: ch-中文  en-英文   如为空，或者为以上值，则自动判断
        /// </summary>
        public const string CONFIG_LANG = "Lang";
        #endregion

    }
}

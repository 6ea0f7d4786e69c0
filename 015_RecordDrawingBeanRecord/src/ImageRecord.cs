/*
 * Holds one placed picture in a recorded drawing: its source and business data, its top-left
 * position, its size, stacking order, rotation and source string. Nothing here checks or derives a
 * value. Callers either set each property after the parameterless constructor, or copy all of them
 * through the copy constructor, which Clone uses to make a separate record of the same type.
 */
using Entity.Bean;
using System;

namespace RecordDrawing.Bean.Record
{
    /// <summary>
    /// 图片记录
    /// </summary>
    public class ImageRecord : PririraRecord, ICloneable
    {
        /// <summary>
        /// 图片源类型
        /// </summary>
        private PictureSourceType _PictureSourceType;
        public PictureSourceType PictureSourceType
        {
            get { return _PictureSourceType; }
            set { _PictureSourceType = value; }
        }

        /// <summary>
        /// 图片源Id
        /// </summary>
        private string _PictureSourceId;
        /// <summary>
        /// Strings cannot be changed in place, so a record and its clone can share this value
        /// without harm.
        /// </summary>
        public string PictureSourceId
        {
            get { return _PictureSourceId; }
            set { _PictureSourceId = value; }
        }

        /// <summary>
        /// 业务类型
        /// </summary>
        private BusinessType _BusinessType;
        public BusinessType BusinessType
        {
            get { return _BusinessType; }
            set { _BusinessType = value; }
        }

        /// <summary>
        /// 业务数据
        /// </summary>
        private string _BusinessData;
        public string BusinessData
        {
            get { return _BusinessData; }
            set { _BusinessData = value; }
        }

        /// <summary>
        /// 左上角坐标X
        /// </summary>
        private float _Sx;
        /// <summary>
        /// Sx and Sy are plain floats with no range check, so negative or off-page positions are
        /// stored as given.
        /// </summary>
        public float Sx
        {
            get { return _Sx; }
            set { _Sx = value; }
        }

        /// <summary>
        /// 左上角坐标Y
        /// </summary>
        private float _Sy;
        public float Sy
        {
            get { return _Sy; }
            set { _Sy = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// 宽度
        /// </summary>
        private float _Width;
        /// <summary>
        /// Width and Height are not checked either; zero or negative values are stored as given.
        /// </summary>
        public float Width
        {
            get { return _Width; }
            set { _Width = value; }
        }

        /// <summary>
        /// 高度
        /// </summary>
        private float _Height;
        public float Height
        {
            get { return _Height; }
            set { _Height = value; }
        }

        /// <summary>
        /// 层级
        /// </summary>
        private int _ZIndex;
        /// <summary>
        /// No ordering rule is kept here, so two records may hold the same ZIndex.
        /// </summary>
        public int ZIndex
        {
            get { return _ZIndex; }
            set { _ZIndex = value; }
        }

        /// <summary>
        /// 旋转角度
        /// </summary>
        private float _Angle;
        /// <summary>
        /// This class does not fix the unit; any float, including one past a full turn, is kept as
        /// it is.
        /// </summary>
        public float Angle
        {
            get { return _Angle; }
            set { _Angle = value; }
        }

        /// <summary>
        /// 图片Src
        /// </summary>
        private string _Src;
        public string Src
        {
            get { return _Src; }
            set { _Src = value; }
        }

        /// <summary>
        /// 复制构造
        /// </summary>
        /// <param name="r"></param>
        public ImageRecord(ImageRecord r) : base(r)
        {
            // The copy constructor copies every field of this class; base(r) copies the fields
            // held by the base record.
            this._PictureSourceType = r._PictureSourceType;
            this._PictureSourceId = r._PictureSourceId;
            this._BusinessType = r._BusinessType;
            this._BusinessData = r._BusinessData;
            this._Sx = r._Sx;
            this._Sy = r._Sy;
            this._Name = r._Name;
            this._Width = r._Width;
            this._Height = r._Height;
            this._ZIndex = r._ZIndex;
            this._Angle = r._Angle;
            this._Src = r._Src;
        }

        /// <summary>
        /// Every field keeps its default: strings are null, the numbers are zero, and the three
        /// type-valued fields hold the default of their type.
        /// </summary>
        public ImageRecord() : base() { }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Clone goes through the copy constructor, so the result is a new ImageRecord with the
            // same values. For example, if a clone with Width 200 is set to 300, the original
            // stays at 200, because floats are copied by value.
            return new ImageRecord(this);
        }
    }
}

using System;
using EDSDKLib;

namespace BellaLin
{
    #region Property changed event

    /// <summary>
    /// A event that  notifies property is changed.
    /// </summary>
    public class PropertyChangedEventArgs : EventArgs
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="propertyID">Member of the property</param>
        public PropertyChangedEventArgs(uint propertyID)
        {
            // Only the property ID is set here. Param and Size stay 0 and Data stays null until
            // the setters assign them.
            this.propertyID = propertyID;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="propertyID">Member of the property</param>
        /// <param name="param">Previously transferred data that is required to get a property</param>
        public PropertyChangedEventArgs(uint propertyID, int param)
        {
            this.propertyID = propertyID;
            this.param = param;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="propertyID">Member of the property</param>
        /// <param name="param">Previously transferred data required to get a property</param>
        /// <param name="data">Property to be acquired</param>
        public PropertyChangedEventArgs(uint propertyID, int param, object data)
        {
            this.propertyID = propertyID;
            this.param = param;
            this.data = data;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="propertyID">Member of the property</param>
        /// <param name="param">Previously transferred data required to get a property</param>
        /// <param name="size">Property array size</param>
        /// <param name="data">Property to be acquired</param>
        public PropertyChangedEventArgs(uint propertyID, int param, int size, object data)
        {
            this.propertyID = propertyID;
            this.param = param;
            this.size = size;
            this.data = data;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="propertyID">Member of the property</param>
        /// <param name="param">Previously transferred data required to get a property</param>
        /// <param name="size">Property array size (replaced by the converted data length)</param>
        /// <param name="data">User setting data to be converted into a byte array</param>
        public PropertyChangedEventArgs(uint propertyID, int param, int size, EDSDK.EdsUsersetData data)
        {
            this.propertyID = propertyID;
            this.param = param;
            // The user setting is stored as the byte array from CnvUsersetData, so Data is a
            // byte[] and not the EdsUsersetData passed in.
            byte[] converted = EDSDK.CnvUsersetData(data);
            this.data = converted;
            // The size argument is ignored. Size always equals the byte count of the converted
            // data.
            this.size = converted.Length;
        }
        #endregion

        #region public property

        /// <summary>
        /// Member of the property
        /// </summary>
        public uint PropertyID
        {
            get
            {
                return propertyID;
            }
            set
            {
                 propertyID = value;
            }
        }

        /// <summary>
        /// Previously transferred data that is required to get a property
        /// </summary>
        public int Param
        {
            get
            {
                return param;
            }
            set
            {
                param = value;
            }
        }

        /// <summary>
        /// Property array size
        /// </summary>
        public int Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }

        /// <summary>
        /// Property to be acquired
        /// </summary>
        public object Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }

        #endregion

        #region private property

        /// <summary>
        /// Param, Size and Data default to 0, 0 and null when a shorter constructor is used.
        /// </summary>
        private uint propertyID;
        private int param;
        private int size;
        private object data;

        #endregion
    }

    #endregion

    #region Propertydesc changed event

    /// <summary>
    /// A event that  notifies EdsPropertyDesc is changed.
    /// </summary>
    public class PropertyDescChangedEventArgs : EventArgs
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="propertyID">Member of the property</param>
        public PropertyDescChangedEventArgs(uint propertyID)
        {
            // Only the ID is set. PropertyDesc returns the field's default value until the
            // two-argument constructor is used.
            this.propertyID = propertyID;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="propertyID">Member of the property</param>
        /// <param name="desc">Property to be acquired</param>
        public PropertyDescChangedEventArgs(uint propertyID, EDSDK.EdsPropertyDesc desc)
        {
            this.propertyID = propertyID;
            this.desc = desc;
        }
        #endregion

        #region public property

        /// <summary>
        /// Member of the property
        /// </summary>
        public uint PropertyID
        {
            get
            {
                return propertyID;
            }
        }

        /// <summary>
        /// Property to be acquired
        /// </summary>
        public EDSDK.EdsPropertyDesc PropertyDesc
        {
            get
            {
                return desc;
            }
        }

        #endregion

        #region private property

        private uint propertyID;
        private EDSDK.EdsPropertyDesc desc;

        #endregion
    }

    #endregion
}

/*
 * Holds the identity, network and status details of one smart home device as a data contract whose
 * twelve members serialize in Order 1 through 12. The parameterless constructor sets every value
 * to match its DefaultValue attribute. The copy constructor copies each property. Equality and
 * hashing call methods on the string properties directly, so they need those strings to be
 * non-null.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Contract.SmartHomeDeviceLib
{
    [Serializable]
    [DataContract]
    public class SmartHomeDevice : ICloneable, IEquatable<SmartHomeDevice>
    {
        #region Properties

        [DataMember(Order = 1), DefaultValue("")]
        public string USN
        {
            get;
            set;
        }

        [DataMember(Order = 2), DefaultValue("")]
        public string Location
        {
            get;
            set;
        }

        [DataMember(Order = 3), DefaultValue("")]
        public string DeviceID
        {
            get;
            set;
        }

        [DataMember(Order = 4), DefaultValue("")]
        public string DeviceName
        {
            get;
            set;
        }

        [DataMember(Order = 5), DefaultValue(0)]
        public uint PID
        {
            get;
            set;
        }

        [DataMember(Order = 6), DefaultValue("")]
        public string SerialNumber
        {
            get;
            set;
        }

        [DataMember(Order = 7), DefaultValue("")]
        public string FirmwareVersion
        {
            get;
            set;
        }

        [DataMember(Order = 8), DefaultValue(0)]
        public long Handle
        {
            get;
            set;
        }
        [DataMember(Order = 9), DefaultValue(false)]
        public bool APMode
        {
            get;
            set;
        }

        [DataMember(Order = 10), DefaultValue("")]
        public string MACAddress
        {
            get;
            set;
        }
        /// <summary>
        /// IsRequired = false lets a payload that lacks this member still deserialize. Order 11
        /// keeps it after MACAddress in the serialized sequence.
        /// </summary>
        [DataMember(IsRequired = false, Order = 11), DefaultValue(true)]
        public bool IsOnline
        {
            get;
            set;
        }
        [DataMember(IsRequired = false, Order = 12), DefaultValue(true)]
        public bool IsControllable
        {
            get;
            set;
        }
        #endregion
        #region Constructor

        public SmartHomeDevice()
        {
            // Empty strings rather than null let Equals and GetHashCode call methods on each
            // string property without a null check.
            USN = string.Empty;
            Location = string.Empty;
            DeviceID = string.Empty;
            DeviceName = string.Empty;
            PID = 0;
            SerialNumber = string.Empty;
            FirmwareVersion = string.Empty;
            Handle = 0;
            APMode = false;
            MACAddress = string.Empty;
            // A new device counts as online and controllable until a caller says otherwise,
            // matching DefaultValue(true).
            IsOnline = true;
            IsControllable = true;
        }

        /// <summary>
        /// Copies property by property. other must be non-null or the first read throws
        /// NullReferenceException. Sharing the string references keeps the copies independent
        /// because strings are immutable.
        /// </summary>
        public SmartHomeDevice(SmartHomeDevice other)
        {
            USN = other.USN;
            Location = other.Location;
            DeviceID = other.DeviceID;
            DeviceName = other.DeviceName;
            PID = other.PID;
            SerialNumber = other.SerialNumber;
            FirmwareVersion = other.FirmwareVersion;
            Handle = other.Handle;
            APMode = other.APMode;
            MACAddress = other.MACAddress;
            IsOnline = other.IsOnline;
            IsControllable = other.IsControllable;
        }
        #endregion
        #region ICloneable

        /// <summary>
        /// The explicit interface member forwards to the typed Clone, so ICloneable callers and
        /// typed callers get the same result.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Copy is not a member of this class, so it resolves to an extension method; the returned
        /// instance is whatever that method builds.
        /// </summary>
        public SmartHomeDevice Clone()
        {
            return this.Copy();
        }
        #endregion
        #region override object.GetHashCode, Equals
        /// <summary>
        /// Folds field hashes as hash = hash * 87 + fieldHash, starting from 19. With a USN hash of
        /// h, the first step gives 19 * 87 + h = 1653 + h. Overflow wraps in the default unchecked
        /// context. It hashes the same eleven properties Equals compares, so equal devices get
        /// equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 19;
            hash = hash * 87 + USN.GetHashCode();
            hash = hash * 87 + Location.GetHashCode();
            hash = hash * 87 + DeviceID.GetHashCode();
            hash = hash * 87 + DeviceName.GetHashCode();
            hash = hash * 87 + PID.GetHashCode();
            hash = hash * 87 + SerialNumber.GetHashCode();
            hash = hash * 87 + FirmwareVersion.GetHashCode();
            hash = hash * 87 + Handle.GetHashCode();
            hash = hash * 87 + APMode.GetHashCode();
            hash = hash * 87 + IsControllable.GetHashCode();
            hash = hash * 87 + IsOnline.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Null or any object that is not a SmartHomeDevice compares unequal. The as cast also
        /// accepts derived types.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as SmartHomeDevice;
            if (other == null)
            {
                return false;
            }
            return this.Equals(other);
        }

        /// <summary>
        /// String comparisons are ordinal and case-sensitive, and the check stops at the first
        /// mismatch. A null string on other simply compares unequal, but a null string on this
        /// instance throws.
        /// </summary>
        public bool Equals(SmartHomeDevice other)
        {
            if (other != null
                && USN.Equals(other.USN)
                && Location.Equals(other.Location)
                && DeviceID.Equals(other.DeviceID)
                && DeviceName.Equals(other.DeviceName)
                && PID.Equals(other.PID)
                && SerialNumber.Equals(other.SerialNumber)
                && FirmwareVersion.Equals(other.FirmwareVersion)
                && Handle.Equals(other.Handle)
                && APMode.Equals(other.APMode)
                && IsControllable.Equals(other.IsControllable)
                && IsOnline.Equals(other.IsOnline))
                return true;

            return false;
        }
        #endregion
        #region override object.ToString
        /// <summary>
        /// Builds one "Label: value" line per property, joined by Environment.NewLine with no
        /// trailing newline. Booleans print as True or False.
        /// </summary>
        public override string ToString()
        {
            return "USN: " + USN + Environment.NewLine
                + "Location: " + Location + Environment.NewLine
                + "DeviceID: " + DeviceID + Environment.NewLine
                + "DeviceName: " + DeviceName + Environment.NewLine
                + "PID: " + PID + Environment.NewLine
                + "SerialNumber: " + SerialNumber + Environment.NewLine
                + "FirmwareVersion: " + FirmwareVersion + Environment.NewLine
                + "Handle: " + Handle + Environment.NewLine
                + "AP Mode: " + APMode.ToString() + Environment.NewLine
                + "Is Controllable: " + IsControllable.ToString() + Environment.NewLine
                + "Is Online: " + IsOnline.ToString();
        }
        #endregion
    }
}

/*
 * Pairs a Feature carrying the fixed name SmartHome and a fixed Guid with a Profile and a numeric
 * Value, exposing them through IFeature. The Feature object lives in a readonly field that is
 * assigned only in the constructors. Device reads and writes through Profile. The copy constructor
 * shares the other instance's Feature and Profile objects instead of creating new ones.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ComponentModel;
using Contract.Common;

namespace Contract.SmartHomeLib
{
    [Serializable]
    [DataContract]
    public class SmartHome : IFeature, ICloneable, IEquatable<SmartHome>
    {
        #region Const Properties

        public static readonly string _name = "SmartHome";

        /// <summary>
        /// Every instance built with the parameterless constructor stamps this Id onto its Feature,
        /// so all of them share one identifier.
        /// </summary>
        public static readonly Guid _id = Guid.Parse("DF333AC0-BE21-44AC-8A47-066D433DD4F0");

        #endregion

        #region Properties

        [DataMember(Order = 1), XmlIgnore]
        public Profile Profile
        {
            get;
            set;
        }

        [DataMember(Order = 2), DefaultValue(0)]
        public uint Value
        {
            get;
            set;
        }
        #endregion
        #region Fields

        private readonly Feature _feature;
        #endregion

        #region Constructor

        public SmartHome()
        {
            // Name and Id are set through the Feature getter after this line; only the object's
            // contents change, never the readonly reference.
            _feature = new Feature();
            Feature.Name = _name;
            Feature.Id = _id;

            Profile = new Profile();
            Value = 0;
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        public SmartHome Clone()
        {
            return this.Copy();
        }

        public SmartHome(SmartHome other)
        {
            // These are reference assignments, so both instances share one Feature and one
            // Profile. Setting Profile.Device on either instance shows on the other.
            _feature = other.Feature;
            Profile = other.Profile;
            Value = other.Value;
        }
        #endregion
        #region IFeature members.
        [XmlIgnore]
        public Device Device
        {
            // Throws NullReferenceException if Profile has been set to null.
            get { return Profile.Device; }
            set { Profile.Device = value; }
        }

        public Feature Feature
        {
            get { return _feature; }
        }
        #endregion
        #region override object.GetHashCode, Equals

        /// <summary>
        /// Applies the same 19/87 scheme, hash = hash * 87 + part, over Feature, Profile and Value,
        /// relying on the GetHashCode of Feature and Profile.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 19;
            hash = hash * 87 + Feature.GetHashCode();
            hash = hash * 87 + Profile.GetHashCode();
            hash = hash * 87 + Value.GetHashCode();
            return hash;
        }

        public override bool Equals(object obj)
        {
            var other = obj as SmartHome;
            if (other == null)
            {
                return false;
            }
            return this.Equals(other);
        }

        public bool Equals(SmartHome other)
        {
            if (other != null
                && Feature.Equals(other.Feature)
                &&Profile.Equals(other.Profile)
                && Value.Equals(other.Value))
                return true;

            return false;
        }
        #endregion
        #region override object.ToString

        /// <summary>
        /// Concatenation calls ToString on Feature and Profile implicitly. A null Profile
        /// contributes an empty string rather than throwing.
        /// </summary>
        public override string ToString()
        {
            return Feature + Environment.NewLine
                + Profile + Environment.NewLine
                + "Value: " + Value;
        }
        #endregion
    }
}

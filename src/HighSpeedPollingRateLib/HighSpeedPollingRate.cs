/*
 * Models one device feature setting: an unsigned Value tied to a Profile, plus a Feature carrying
 * a fixed name and id. The parameterless constructor fills all three, and Device reads and writes
 * through Profile. Clone goes through the generic Copy helper. Equality and hashing both combine
 * Feature, Profile and Value.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ComponentModel;
using Contract.Common;

namespace Contract.HighSpeedPollingRateLib
{
    [Serializable]
    [DataContract]
    public class HighSpeedPollingRate : IFeature, IEquatable<HighSpeedPollingRate>, ICloneable
    {
        private readonly Feature _feature;

        public readonly static string _name = "HighSpeedPollingRate";
        public readonly static Guid _id = Guid.Parse("1174523C-0F25-45B1-ADF0-743CA2F29F27");

        public HighSpeedPollingRate()
        {
            // Each instance built here gets its own Feature, stamped with the shared static name
            // and id below.
            _feature = new Feature();
            _feature.Name = _name;
            _feature.Id = _id;

            // Profile must not be null, because Device, GetHashCode, Equals and ToString use it
            // without checking.
            Profile = new Profile();
            Value = 0;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public HighSpeedPollingRate Clone()
        {
            return this.Copy<HighSpeedPollingRate>();
        }

        public HighSpeedPollingRate(HighSpeedPollingRate other)
        {
            // Reads other without a null check, so other must be non-null. Feature and Profile are
            // taken over from other rather than created anew.
            _feature = other.Feature;

            Profile = other.Profile;
            Value = other.Value;
        }

        /// <summary>
        /// Gets or sets the device from the profile
        /// </summary>
        [XmlIgnore]
        public Device Device { get { return Profile.Device; } set { Profile.Device = value; } }

        /// <summary>
        /// Gets or sets the profile
        /// </summary>
        [DataMember(Order = 1)]
        [XmlIgnore]
        public Profile Profile { get; set; }

        /// <summary>
        /// Gets or sets the value
        /// </summary>
        [DataMember(Order = 2)]
        [DefaultValue(0)]
        public uint Value { get; set; }

        /// <summary>
        /// Gets the feature metadata
        /// </summary>
        public Feature Feature
        {
            get
            {
                return _feature;
            }
        }


        public override int GetHashCode()
        {
            var hash = 19;
            // Folds in the same three members that Equals compares, so instances that are equal
            // get equal hashes.
            hash = hash * 87 + Feature.GetHashCode();
            hash = hash * 87 + Profile.GetHashCode();
            hash = hash * 87 + Value.GetHashCode();
            return hash;
        }

        public override bool Equals(object obj)
        {
            var other = obj as HighSpeedPollingRate;

            // The as cast yields null for any other type, so such objects compare unequal instead
            // of throwing.
            return other != null && Equals(other);
        }

        public bool Equals(HighSpeedPollingRate other)
        {
            return other != null &&
                    Feature.Equals(other.Feature) &&
                    (Profile.Equals(other.Profile) &&
                     Value.Equals(other.Value));
        }

        public override string ToString()
        {
            // Produces three lines: the feature, then the profile, then the value.
            return Feature + Environment.NewLine +
                Profile + Environment.NewLine +
                "Value: " + Value;
        }
    }
}

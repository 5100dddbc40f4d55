/*
 * Wraps a single Device and forwards equality, hashing and text to it, so two Profiles are equal
 * exactly when their Devices are; the constructor supplies a fresh Device so none of these meet
 * null on a new Profile.
 */
using System;
using System.Runtime.Serialization;

namespace Contract.Common
{
    /// <summary>
    /// Holds the Device a feature applies to; a new Profile starts with a new Device.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Profile : IEquatable<Profile>
    {
        [DataMember(Order = 1)]
        public Device Device { get; set; }

        public Profile()
        {
            Device = new Device();
        }

        public override int GetHashCode()
        {
            int hash = 19;
            hash = hash * 87 + Device.GetHashCode();
            return hash;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Profile;
            return other != null && Equals(other);
        }

        public bool Equals(Profile other)
        {
            return other != null && Device.Equals(other.Device);
        }

        public override string ToString()
        {
            // Yields the Device's two-line text, which the feature output is expected to contain.
            return Device.ToString();
        }
    }
}

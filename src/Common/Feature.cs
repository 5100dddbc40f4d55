/*
 * Carries a feature's Name and Id with value equality: instances are equal and hash alike when the
 * Name strings match ordinally and the Guids match, including a subclass instance passed as
 * object.
 */
using System;
using System.Runtime.Serialization;

namespace Contract.Common
{
    /// <summary>
    /// Name and Id of a feature; equal when both match.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Feature : IEquatable<Feature>
    {
        [DataMember(Order = 1)]
        public string Name { get; set; }

        [DataMember(Order = 2)]
        public Guid Id { get; set; }

        public Feature()
        {
            Name = string.Empty;
        }

        public override int GetHashCode()
        {
            // Mixes both members as (19 * 87 + Name hash) * 87 + Id hash, so swapping the order of
            // members changes the result.
            int hash = 19;
            hash = hash * 87 + Name.GetHashCode();
            hash = hash * 87 + Id.GetHashCode();
            return hash;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Feature;
            return other != null && Equals(other);
        }

        public bool Equals(Feature other)
        {
            return other != null && Name.Equals(other.Name) && Id.Equals(other.Id);
        }

        public override string ToString()
        {
            return "Feature: " + Name + Environment.NewLine
                + "Feature Id: " + Id;
        }
    }
}

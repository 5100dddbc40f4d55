/*
 * Checks every feature kind through dynamic calls and InlineData types, so each theory runs once
 * per kind. It then pins down SmartHomeDevice defaults, copies and which fields take part in
 * equality, and round-trips both through DataContractSerializer and XmlSerializer. New and Sample
 * build the fixtures that the other test classes reuse, so a field they stop setting weakens
 * several tests at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using Contract.Common;
using Contract.HighSpeedPollingRateLib;
using Contract.SmartHomeDeviceLib;
using Contract.SmartHomeLib;
using Xunit;

namespace Contract.Tests
{
    public class FeatureTests
    {
        /// <summary>
        /// Relies on a parameterless constructor and on writable Value and Device members resolved
        /// at run time; Device Id stays Guid.Empty, so two calls with the same arguments build
        /// equal features.
        /// </summary>
        public static dynamic New(Type kind, uint value, string device)
        {
            dynamic feature = Activator.CreateInstance(kind);
            feature.Value = value;
            feature.Device = new Device { Name = device };
            return feature;
        }

        [Theory]
        [InlineData(typeof(HighSpeedPollingRate), "HighSpeedPollingRate", "1174523C-0F25-45B1-ADF0-743CA2F29F27")]
        [InlineData(typeof(SmartHome), "SmartHome", "DF333AC0-BE21-44AC-8A47-066D433DD4F0")]
        public void NewFeatureDescribesItself(Type kind, string name, string id)
        {
            dynamic feature = Activator.CreateInstance(kind);
            Assert.Equal(name, feature.Feature.Name);
            Assert.Equal(Guid.Parse(id), feature.Feature.Id);
            Assert.Equal(0u, feature.Value);
            var device = new Device { Name = "mouse" };
            feature.Device = device;
            feature.Value = 5u;
            // Setting Device through the feature must land on its Profile by reference, not as a
            // copy.
            Assert.Same(device, feature.Profile.Device);
            string text = feature.ToString();
            Assert.StartsWith("Feature: " + name, text);
            Assert.Contains("Device: mouse", text);
            Assert.EndsWith("Value: 5", text);
        }

        [Theory]
        [InlineData(typeof(HighSpeedPollingRate))]
        [InlineData(typeof(SmartHome))]
        public void CopyConstructorSharesAndCloneStandsAlone(Type kind)
        {
            dynamic original = New(kind, 3, "a");
            // Casting to object binds the call statically and hands original over as the single
            // constructor argument, selecting the copy constructor.
            dynamic shared = Activator.CreateInstance(kind, (object)original);
            Assert.Same(original.Feature, shared.Feature);
            shared.Device = new Device { Name = "b" };
            Assert.Equal("b", original.Device.Name);

            dynamic clone = original.Clone();
            Assert.Equal(original, clone);
            Assert.Equal(original.GetHashCode(), clone.GetHashCode());
            // Clone must be deep: editing the clone's Device in place and its Value leaves the
            // original's "b" and 3 untouched.
            clone.Device.Name = "c";
            clone.Value = 4u;
            Assert.Equal("b", original.Device.Name);
            Assert.Equal(3u, original.Value);
        }

        [Theory]
        [InlineData(typeof(HighSpeedPollingRate))]
        [InlineData(typeof(SmartHome))]
        public void EqualityFollowsProfileAndValue(Type kind)
        {
            dynamic feature = New(kind, 1, "a");
            var keys = new Dictionary<object, int> { [feature] = 1 };
            // A separately built feature with Value 1 and device "a" must find the key, so hashing
            // and equality agree on Value and Profile; changing either one breaks equality.
            Assert.Equal(1, keys[New(kind, 1, "a")]);
            Assert.NotEqual(feature, New(kind, 2, "a"));
            Assert.NotEqual(feature, New(kind, 1, "b"));
            Assert.False(feature.Equals((object)null));
            // A plain Feature, like null, must compare unequal through the object overload.
            Assert.False(feature.Equals(new Feature()));
        }

        [Fact]
        public void AnyFeatureWorksThroughIFeature()
        {
            IFeature[] features = { new HighSpeedPollingRate(), new SmartHome() };
            Assert.Equal(new[] { "HighSpeedPollingRate", "SmartHome" }, features.Select(f => f.Feature.Name));
            Assert.Equal(new[] { HighSpeedPollingRate._id, SmartHome._id }, features.Select(f => f.Feature.Id));
            foreach (var feature in features)
            {
                var device = new Device { Name = "knob" };
                feature.Device = device;
                Assert.Same(device, feature.Device);
            }
        }
    }

    public class SmartHomeDeviceTests
    {
        public static SmartHomeDevice Sample()
        {
            return new SmartHomeDevice
            {
                USN = "usn", Location = "loc", DeviceID = "id", DeviceName = "lamp", PID = 7,
                SerialNumber = "sn", FirmwareVersion = "v1", Handle = 9, APMode = true, MACAddress = "mac"
            };
        }

        [Fact]
        public void NewDeviceDescribesItself()
        {
            var device = new SmartHomeDevice();
            Assert.Equal("", device.MACAddress);
            // A new device reports empty strings and zeros, yet IsControllable and IsOnline start
            // true; MACAddress is empty rather than null and does not appear in the text.
            Assert.Equal(string.Join(Environment.NewLine, "USN: ", "Location: ", "DeviceID: ", "DeviceName: ",
                "PID: 0", "SerialNumber: ", "FirmwareVersion: ", "Handle: 0", "AP Mode: False",
                "Is Controllable: True", "Is Online: True"), device.ToString());
        }

        [Fact]
        public void CopiesCarryEveryField()
        {
            var original = Sample();
            foreach (var copy in new[] { new SmartHomeDevice(original), original.Clone() })
            {
                // Copies compare equal even without MACAddress, so its value is checked separately
                // for each copy.
                Assert.Equal(original, copy);
                Assert.Equal("mac", copy.MACAddress);
            }
            var clone = original.Clone();
            clone.DeviceName = "fan";
            Assert.Equal("lamp", original.DeviceName);
        }

        [Fact]
        public void EveryFieldButMacAddressCounts()
        {
            var device = Sample();
            var other = Sample();
            // MACAddress differing only in case still leaves the devices equal with equal hashes,
            // while each of the eleven changes below, applied alone to a fresh Sample, must break
            // equality.
            other.MACAddress = "MAC";
            Assert.Equal(device, other);
            Assert.Equal(device.GetHashCode(), other.GetHashCode());
            var changes = new Action<SmartHomeDevice>[]
            {
                d => d.USN = "USN", d => d.Location = "LOC", d => d.DeviceID = "ID", d => d.DeviceName = "LAMP",
                d => d.PID = 8, d => d.SerialNumber = "SN", d => d.FirmwareVersion = "V1", d => d.Handle = 10,
                d => d.APMode = false, d => d.IsOnline = false, d => d.IsControllable = false
            };
            foreach (var change in changes)
            {
                other = Sample();
                change(other);
                Assert.NotEqual(device, other);
            }
        }
    }

    public class SerializationTests
    {
        static T RoundTrip<T>(T value)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                // Rewinds the stream so ReadObject starts at the written data instead of its end.
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }

        [Fact]
        public void DeviceTravelsAsDataContract()
        {
            var device = SmartHomeDeviceTests.Sample();
            var back = RoundTrip(device);
            Assert.Equal(device, back);
            Assert.Equal("mac", back.MACAddress);
            var payload = "<SmartHomeDevice xmlns=\"http://schemas.datacontract.org/2004/07/Contract.SmartHomeDeviceLib\">"
                + "<DeviceID>id</DeviceID></SmartHomeDevice>";
            var partial = (SmartHomeDevice)new DataContractSerializer(typeof(SmartHomeDevice))
                .ReadObject(XmlReader.Create(new StringReader(payload)));
            // The serializer does not run the constructor, so members missing from the payload
            // stay at their type defaults and both flags read false, unlike a newly constructed
            // device.
            Assert.False(partial.IsOnline);
            Assert.False(partial.IsControllable);
        }

        [Theory]
        [InlineData(typeof(HighSpeedPollingRate))]
        [InlineData(typeof(SmartHome))]
        public void FeatureCarriesProfileAsDataContractAndValueOnlyAsXml(Type kind)
        {
            dynamic feature = FeatureTests.New(kind, 6, "pad");
            dynamic back = RoundTrip(feature);
            Assert.Equal(feature.Profile, back.Profile);
            // The data contract round trip keeps both the Profile and Value.
            Assert.Equal(6u, back.Value);

            var xml = new XmlSerializer(kind);
            var text = new StringWriter();
            xml.Serialize(text, (object)feature);
            dynamic read = xml.Deserialize(new StringReader(text.ToString()));
            Assert.Equal(6u, read.Value);
            // XmlSerializer brings Value back but not the device: it comes back equal to a fresh
            // Device, with an empty Name and Guid.Empty.
            Assert.Equal(new Device(), read.Device);
        }
    }
}

/*
 * Sets a fresh Device on one feature of each kind through IFeature and prints its metadata and
 * text. It then contrasts a copy-constructed feature, which the tests expect to share its Device
 * with its source, with a Clone, which they expect to stand apart. Last, it compares
 * SmartHomeDevice copies, whose equality the tests expect to ignore MACAddress.
 */
using System;
using Contract.Common;
using Contract.HighSpeedPollingRateLib;
using Contract.SmartHomeDeviceLib;
using Contract.SmartHomeLib;

namespace Contract.Example
{
    public static class Program
    {
        public static void Main()
        {
            var pollingRate = new HighSpeedPollingRate { Value = 1000 };
            var smartHome = new SmartHome { Value = 2 };
            IFeature[] features = { pollingRate, smartHome };
            foreach (var feature in features)
            {
                feature.Device = new Device { Name = "Keyboard K1", Id = Guid.NewGuid() };
                Console.WriteLine(feature.Feature.Name + " " + feature.Feature.Id + " on " + feature.Device.Name);
                Console.WriteLine(feature + Environment.NewLine);
            }

            var shared = new HighSpeedPollingRate(pollingRate);
            var clone = pollingRate.Clone();
            Console.WriteLine("Clone equals original: " + clone.Equals(pollingRate));
            clone.Value = 500;
            // The tests expect this Device to show through pollingRate as well. The clone keeps
            // its own Device, and its changed Value already makes it unequal.
            shared.Device = new Device { Name = "Mouse M2" };
            Console.WriteLine("Original's device after setting it through the shared copy: " + pollingRate.Device.Name);
            Console.WriteLine("After changes, shared copy equals original: " + shared.Equals(pollingRate)
                + ", clone equals original: " + clone.Equals(pollingRate) + Environment.NewLine);

            var lamp = new SmartHomeDevice { DeviceID = "lamp-1", DeviceName = "Desk lamp", MACAddress = "AA:BB:CC:00:00:01" };
            // Only MACAddress differs here, and the tests exclude it from equality, whereas the
            // changed DeviceID in otherLamp counts.
            var sameLamp = new SmartHomeDevice(lamp) { MACAddress = "AA:BB:CC:00:00:02" };
            var otherLamp = lamp.Clone();
            otherLamp.DeviceID = "lamp-2";
            Console.WriteLine(lamp);
            Console.WriteLine("Differs only in MACAddress, equal: " + lamp.Equals(sameLamp));
            Console.WriteLine("Other DeviceID, equal: " + lamp.Equals(otherLamp));
        }
    }
}

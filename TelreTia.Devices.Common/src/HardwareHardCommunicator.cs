/*
 * A Hardware-kind communicator whose members all do nothing: Start and Stop return at once, Read
 * returns null, both Write overloads discard their input, and the two events are declared but
 * never raised.
 */
using System;

namespace TelreTia.Devices.Common
{
    public class HardwareHardCommunicator : HardwareCommunicator
    {
        public override event EventHandler DataReceived;

        public override event EventHandler DataSent;

        public HardwareHardCommunicator()
            : base()
        {
            // Marks this channel as Hardware, the only state the class sets.
            this.CommunicationType = TelreTia.Devices.Common.CommunicationType.Hardware;            
        }

        public override void Start()
        {
        }

        public override void Stop()
        {
        }

        public override object Read()
        {
            return null;
        }

        public override void Write(object objectToWrite)
        {
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
        }
    }
}

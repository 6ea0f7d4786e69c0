using System;
using System.Text;
using J0NoteNet;
using Xunit;

namespace Tests.J0NoteNet
{
    public class J0NoteNetTests
    {
        [Fact]
        public void DongleScansConnectsAndReadsThePenPoints()
        {
            IntPtr dongle = J0NoteNetApi.CreateJ0DongleObject();
            Assert.NotEqual(IntPtr.Zero, dongle);
            try
            {
                Assert.True(J0NoteNetApi.RequestJ0DongleScann(dongle));
                Assert.Equal(BLE_STATUS.BLE_SCANNING, J0NoteNetApi.GetJ0DongleStatus(dongle));
                uint num, id, rssi;
                bool match;
                string name;
                Assert.True(J0NoteNetApi.QueryJ0DongleScanResult(dongle, out num, out id, out rssi, out match, out name));
                Assert.Equal("J0 Note", name);
                Assert.True(match);

                Assert.True(J0NoteNetApi.RequestJ0DongleConnectNote(dongle, num));
                Assert.Equal(BLE_STATUS.BLE_CONNECTED, J0NoteNetApi.GetJ0DongleStatus(dongle));
                Assert.True(J0NoteNetApi.RequestJ0NoteStatus(dongle));
                Assert.NotEqual(0u, J0NoteNetApi.GetJ0NoteBattery(dongle));
                Assert.True(J0NoteNetApi.RequestJ0NoteSetName(dongle, "Class 3"));
                var setName = new StringBuilder(32);
                J0NoteNetApi.GetJ0NoteSetName(dongle, setName, 32);
                Assert.Equal("Class 3", setName.ToString());

                // a capacity smaller than the stroke reads it in parts
                J0NOTE_POINT[] first, rest, none;
                uint size = 10;
                Assert.True(J0NoteNetApi.GetJ0NotePoints(dongle, out first, ref size));
                Assert.Equal(10, first.Length);
                size = 64;
                J0NoteNetApi.GetJ0NotePoints(dongle, out rest, ref size);
                Assert.Equal(first[0].ID, rest[rest.Length - 1].ID);
                Assert.Equal(0u, rest[rest.Length - 1].Key);
                Assert.True(rest[0].X > first[9].X);
                size = 64;
                J0NoteNetApi.GetJ0NotePoints(dongle, out none, ref size);
                Assert.Null(none);

                Assert.True(J0NoteNetApi.RequestJ0DongleDisconectNote(dongle));
                Assert.Equal(BLE_STATUS.BLE_ACTIVE_DISCONNECT, J0NoteNetApi.GetJ0DongleStatus(dongle));
            }
            finally
            {
                J0NoteNetApi.DestoryJ0DongleObject(dongle);
            }
        }
    }
}

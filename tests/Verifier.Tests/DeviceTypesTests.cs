/*
 * Unit tests for the device model and the discovery packets, using xUnit. Most tests make a round
 * trip: they write or build a value, read it back through the matching constructor or Parse
 * method, and compare the two. Each test is independent and builds its XML from inline strings
 * through the Node helper.
 */
using System;
using System.Xml;
using Verifier.Device;
using Verifier.Network.GarlaZaDiscovery;
using Xunit;

namespace Verifier.Tests
{
    public class DeviceTypesTests
    {
        /// <summary>
        /// Parses the string as a whole document and returns its root element, so tests can hand
        /// single elements straight to the XML-reading constructors.
        /// </summary>
        private static XmlNode Node(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        [Fact]
        public void DeviceWrittenToXmlReadsBackWithTypeNameAndFeatures()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<DEVICES/>");
            DeviceBase device = new DeviceBase("Line 1", "0030.207.000-00000-4", DeviceTypes.DevSC3Plus);
            device.Features = LicencedFeatures.Compare | LicencedFeatures.AuditTrail;
            device.SWVersion = new Version(2, 1, 0, 7);

            // WriteXml is given the DEVICES root and its result is passed straight to the XML
            // constructor, so the round trip covers type, name, feature flags and software
            // version.
            DeviceBase read = new DeviceBase(device.WriteXml(doc.DocumentElement));

            Assert.Equal(DeviceTypes.DevSC3Plus, read.Type);
            Assert.Equal("Line 1", read.Name);
            Assert.Equal(device.Features, read.Features);
            Assert.Equal(device.SWVersion, read.SWVersion);
        }

        /// <summary>
        /// One parser is expected to accept enum names, numeric codes and serial numbers. "Famulus"
        /// is expected to map to Douleus, a name that differs from the enum member. Unmatched text
        /// gives Unknown rather than an exception.
        /// </summary>
        [Theory]
        [InlineData("DevLD3", DeviceTypes.DevLD3)]
        [InlineData("Famulus", DeviceTypes.Douleus)]
        [InlineData("10", DeviceTypes.DevLD3)]
        [InlineData("0030.207.000-00000-4", DeviceTypes.DevSC3)]
        [InlineData("030.035.000-0000000", DeviceTypes.DevMLVCube)]
        [InlineData("0030.007.000-01000-0", DeviceTypes.DevSC2)]
        [InlineData("0030.007.000-01175-0", DeviceTypes.DevSC)]
        [InlineData("no such device", DeviceTypes.Unknown)]
        public void DeviceTypeParsesNamesCodesAndSerialNumbers(string text, DeviceTypes expected)
        {
            Assert.Equal(expected, DeviceType.Parse(text));
        }

        /// <summary>
        /// Numeric strings are read as status values: "4" gives Available, "8" gives Busy, and both
        /// "0" and "130" give Unreachable. Text that is neither a state name nor a number gives
        /// Unknown.
        /// </summary>
        [Theory]
        [InlineData("Busy", DeviceStates.Busy)]
        [InlineData("Connected", DeviceStates.Connected)]
        [InlineData("130", DeviceStates.Unreachable)]
        [InlineData("8", DeviceStates.Busy)]
        [InlineData("4", DeviceStates.Available)]
        [InlineData("0", DeviceStates.Unreachable)]
        [InlineData("x", DeviceStates.Unknown)]
        public void DeviceStateParsesNamesAndStatusBits(string text, DeviceStates expected)
        {
            Assert.Equal(expected, DeviceState.Parse(text));
        }

        [Fact]
        public void LicencedFeaturesParseByNameOrBitAndCombine()
        {
            Assert.Equal(LicencedFeatures.AuditTrail, LicencedFeature.Parse("GMPAUDIT"));
            Assert.Equal(LicencedFeatures.Online, LicencedFeature.Parse("1024"));
            // "3" has two bits set and is expected to give Unknown, while "1024", a single bit,
            // gives Online.
            Assert.Equal(LicencedFeatures.Unknown, LicencedFeature.Parse("3"));
            LicencedFeatures features = LicencedFeatures.Compare | LicencedFeatures.Film;
            Assert.True(LicencedFeature.Contains(features, LicencedFeatures.Film));
            // Contains must require every requested bit. Film is present but DPM is not, so the
            // combined mask is rejected.
            Assert.False(LicencedFeature.Contains(features, LicencedFeatures.Film | LicencedFeatures.DPM));
            Assert.False(LicencedFeature.Contains(features, LicencedFeatures.Unknown));
        }

        [Fact]
        public void EveryWrittenEncodingNameParsesBack()
        {
            // Checks every enum value, so a newly added encoding whose name Parse does not accept
            // fails here.
            foreach (XmlValueEncodings encoding in Enum.GetValues(typeof(XmlValueEncodings)))
            {
                Assert.Equal(encoding, XmlValueEncoding.Parse(encoding.ToString()));
            }
        }

        [Theory]
        [InlineData(XmlValueEncodings.Base64)]
        [InlineData(XmlValueEncodings.None)]
        public void CommentExportedReadsBackInItsEncoding(XmlValueEncodings encoding)
        {
            // The entities in the attribute decode to "<" and ">", so the stored text holds markup
            // characters and a non-ASCII letter that each encoding must carry unchanged.
            CommentData comment = new CommentData(Node("<COMMENT VALUE='Prüfung &lt;1&gt;'/>"));
            comment.GS1Business = "business";
            XmlNode node = Node("<COMMENT/>");

            comment.ExportNode(node, encoding);
            CommentData read = new CommentData(node);

            Assert.Equal(encoding, read.ValueEncoding);
            Assert.Equal("Prüfung <1>", read.User);
            Assert.Equal("business", read.GS1Business);
        }

        [Fact]
        public void UserFromDeviceListDecodesUtf8NamesAndType()
        {
            string name = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("Jürgen"));
            // The name is the Base64 form of UTF-8 bytes and is marked with ENCODE='Utf8'. The
            // test expects TYPE='2' to map to AdminUser.
            User user = new User(Node("<USER ENCODE='Utf8' NAME='" + name + "' ALIASNAME='' PASSWORD='pw' TYPE='2'/>"));
            User plain = new User(Node("<USER NAME='Anna'/>"));

            Assert.Equal("Jürgen", user.Name);
            Assert.Equal(XmlValueEncodings.Utf8, user.TxtEncoding);
            Assert.Equal(UserType.AdminUser, user.UserType);
            // The copy constructor must keep the password.
            Assert.Equal("pw", new User(user).Password);
            Assert.Equal("Anna", plain.Name);
            Assert.Equal(UserType.None, plain.UserType);
            Assert.ThrowsAny<Exception>(() => new User((XmlNode)null));
        }

        [Fact]
        public void DiscoveryRequestAndAnswerCarryTheirCommands()
        {
            // The constructor arguments are a membership value, an address and a port. The header
            // must report the data size as the packet size minus the header size.
            GarlaZaRequestPacket request = new GarlaZaRequestPacket((uint)DeviceMembership.BRARIVOJet, 0x0100007Fu, 5000);
            Header requestHeader = new Header(request.Bytes);
            Assert.Equal(CommandType.DiscoveryRequest, requestHeader.Command);
            Assert.Equal(GarlaZaRequestPacket.Size - Header.Size, requestHeader.DataSize);
            Assert.Equal(DeviceMembership.BRARIVOJet, request.DeviceType);
            Assert.Equal(5000, request.Port);

            // The answer sits at the start of a 2048-byte buffer with zeros after it, as a receive
            // buffer would look, so parsing must ignore the trailing bytes.
            byte[] received = new byte[2048];
            byte[] answer = new GarlaZaAnswerPacket((uint)DeviceTypes.DevMLV, "Cube 7").Bytes;
            Array.Copy(answer, received, answer.Length);
            Assert.Equal(CommandType.DiscoveryAnswer, new Header(received).Command);
            GarlaZaAnswerPacket parsed = new GarlaZaAnswerPacket(received);
            Assert.Equal(DeviceTypes.DevMLV, parsed.DeviceType);

            // Each feature format is set on the parsed packet, and it must survive writing the
            // packet to bytes and parsing it again.
            foreach (string format in new[] { "Binary", "ASN1", "Xml" })
            {
                parsed.FeatureFormat = (FeatureFormats)Enum.Parse(typeof(FeatureFormats), format);
                Assert.Equal(format, new GarlaZaAnswerPacket(parsed.Bytes).FeatureFormat.ToString());
            }

            // Flipping every bit of the first byte must make the Header constructor throw.
            received[0] ^= 0xFF;
            Assert.ThrowsAny<Exception>(() => new Header(received));
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.Security;
using Xunit;
using Neutral = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Tests
{
    public class ContainerTests
    {

        private static readonly XNamespace Ep2 = "http://www.eftpos2000.ch";

        private static GenericMapper Mapper(string version) =>
            (GenericMapper)Activator.CreateInstance(ModelType(version, $"Mapping.GenericMapper{version}"), ModelSetup.Log, ModelSetup.Extensions, ModelSetup.Internationalization);

        private static Type ModelType(string version, string name) =>
            typeof(GenericMapper).Assembly.GetType($"Raldatec.EP2.Model.DataDictionary.Versioned._{version}.{name}", true);

        private static T MapOutgoing<T>(GenericMapper mapper, object message, Type target) =>
            (T)typeof(GenericMapper).GetMethod(nameof(GenericMapper.MapOutgoing)).MakeGenericMethod(message.GetType(), target).Invoke(mapper, new[] { message });

        /// <summary>
        /// The host reads the encrypted card data of a data submission by the XPath of each
        /// element; an offline advice must yield its own card number and expiry date, not those of
        /// the financial record before it.
        /// </summary>
        [Theory]
        [MemberData(nameof(ModelSetup.Versions), MemberType = typeof(ModelSetup))]
        public void OfflineAdviceCardDataIsReadFromTheOfflineAdvice(string version)
        {
            var xml = new XDocument(new XElement(Ep2 + "message", new XAttribute(XNamespace.Xmlns + "ep2", Ep2.NamespaceName), new XAttribute("specversion", version),
                new XElement(Ep2 + "dsfntf",
                    new XElement(Ep2 + "bdfin", new XElement(Ep2 + "AppPAN", "ZmlufQ=="), new XElement(Ep2 + "AppExpDate", "ZmluZA==")),
                    new XElement(Ep2 + "bdoffad", new XElement(Ep2 + "AppPAN", "b2ZmcA=="), new XElement(Ep2 + "AppExpDate", "b2ZmZA==")))));

            var items = ModelSetup.Server.Value.GetDataElementsForDecryption(ModelType(version, "Messages.MISUBM.DataSubmissionFileNotificationMessage"), xml, new NoKeyInfo())
                .Where(i => i.OwnerProperty.DeclaringType.Name == "BatchDataOfflineAdvice").ToList();

            Assert.Equal("offp", Encoding.ASCII.GetString(items.Single(i => i.OwnerProperty.Name == "ApplicationPan").Ciphertext));
            foreach (var expiry in items.Where(i => i.OwnerProperty.Name == "ApplicationExpirationDate"))
            {
                Assert.Equal("offd", Encoding.ASCII.GetString(expiry.Ciphertext));
            }
        }

        /// <summary>
        /// The limits go out as four-byte arrays (most significant byte first) and must come back
        /// as the same amounts.
        /// </summary>
        [Theory]
        [InlineData("0510")]
        [InlineData("0520")]
        [InlineData("0530")]
        [InlineData("0531")]
        [InlineData("0600")]
        [InlineData("0610")]
        public void ContactlessLimitsComeBackFromTheirFourByteForm(string version)
        {
            var mapper = Mapper(version);
            var limits = new Neutral.TerminalContactlessLimit { TerminalContactlessCvmLimit = 10000, TerminalContactlessFloorLimit = 5000, TerminalContactlessTrxLimit = 3000000000 };

            var versioned = MapOutgoing<Common.Ep2Container>(mapper, limits, ModelType(version, "Container.TerminalContactlessLimit"));
            var back = mapper.MapIncoming<Neutral.TerminalContactlessLimit>(versioned);

            Assert.Equal(10000, back.TerminalContactlessCvmLimit);
            Assert.Equal(5000, back.TerminalContactlessFloorLimit);
            Assert.Equal(3000000000, back.TerminalContactlessTrxLimit);
        }

        /// <summary>
        /// The last change date of the acquirer init server arrives as ep2 date text.
        /// </summary>
        [Theory]
        [MemberData(nameof(ModelSetup.Versions), MemberType = typeof(ModelSetup))]
        public void InitServerLastChangeDateIsReadAsAnEp2Date(string version)
        {
            var mapper = Mapper(version);
            var aisd = (Common.Ep2Container)Activator.CreateInstance(ModelType(version, "Container.AcquirerInitServerData"));
            aisd.GetType().GetProperty("ConfigurationActivationDate").SetValue(aisd, "20261213");
            aisd.GetType().GetProperty("DataLastChangeDate").SetValue(aisd, "20261214");

            var back = mapper.MapIncoming<Neutral.AcquirerInitServerData>(aisd);

            Assert.Equal(new DateTime(2026, 12, 14), back.DataLastChangeDate.Date);
        }

        /// <summary>
        /// The loyalty authorisation result is optional: a container without it leaves the element
        /// out and brings no result back, while a set result travels both ways.
        /// </summary>
        [Theory]
        [InlineData("0610")]
        [InlineData("0620")]
        [InlineData("0630")]
        [InlineData("0700")]
        [InlineData("0710")]
        [InlineData("0720")]
        [InlineData("0730")]
        public void LoyaltyAuthResultIsSentOnlyWhenSet(string version)
        {
            var mapper = Mapper(version);
            var restrictions = new Neutral.RestrictionsPerAid { Aid = "A0000000041010", Item = new List<Neutral.Item>() };

            var versioned = MapOutgoing<Common.Ep2Container>(mapper, restrictions, ModelType(version, "Container.RestrictionsPerAid"));
            var xml = GenericEp2Serializer.Serialize(ModelSetup.Log, (IEp2ModelRepositorySerializer)ModelSetup.Server.Value, versioned).Xml;

            Assert.DoesNotContain(xml.Descendants(), e => e.Name.LocalName == "LoyaltyAuthReslt");
            Assert.Null(mapper.MapIncoming<Neutral.RestrictionsPerAid>(versioned).LoyaltyAuthReslt);

            restrictions.LoyaltyAuthReslt = 3;
            versioned = MapOutgoing<Common.Ep2Container>(mapper, restrictions, ModelType(version, "Container.RestrictionsPerAid"));
            Assert.Equal((short?)3, mapper.MapIncoming<Neutral.RestrictionsPerAid>(versioned).LoyaltyAuthReslt);
        }

        /// <summary>
        /// Terminal options left unset go out as an empty bitmap, which must read back as no
        /// options.
        /// </summary>
        [Fact]
        public void UnsetTerminalOptionsReadBackAsNoOptions()
        {
            Assert.False(_0710.Mapping.Converter.BitmapToTerminalOptionsConverter.Convert(_0710.Mapping.Converter.TerminalOptionsBitmapConverter.Convert(null)).DeferredAuthorisation);
            Assert.False(_0720.Mapping.Converter.BitmapToTerminalOptionsConverter.Convert(_0720.Mapping.Converter.TerminalOptionsBitmapConverter.Convert(null)).DeferredAuthorisation);
            Assert.False(_0730.Mapping.Converter.BitmapToTerminalOptionsConverter.Convert(_0730.Mapping.Converter.TerminalOptionsBitmapConverter.Convert(null)).DeferredAuthorisation);
        }

        private class NoKeyInfo : IKeyInfoProvider
        {
            public byte? GetKeyIndex(KeyType? keyType) => null;
            public string GetReencryptionZoneName(KeyType? keyType) => null;
            public object GetReencryptionAdditionalInformation(KeyType? keyType) => null;
        }
    }
}

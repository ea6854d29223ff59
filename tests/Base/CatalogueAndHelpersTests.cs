/*
 * Checks the product catalogue's lookup of a general id by name, description, product code and
 * upgrade GUID, and its membership queries. It also checks array lookup by index, and the order
 * and conditions of the length and position events raised by StreamWithEvents.
 */
using System.Collections.Generic;
using System.IO;
using PELSANIA.RALSAVEL;
using PELSANIA.RALSAVEL.Common.Base.Extensions;
using PELSANIA.RALSAVEL.RD.Base;
using PELSANIA.RALSAVEL.RD.IO;
using Xunit;

namespace Tests.Base
{
    // J22: the product catalogue (031) and the base helpers (025, 034).
    public class CatalogueAndHelpersTests
    {
        [Fact]
        public void GeneralIdIsParsedByNameDescriptionCodeAndUpgradeCode()
        {
            // The lookup ignores case ("kaper") and accepts a description, "PRGKOD:" with a code,
            // or an upgrade GUID, and it can return a component id as well as a product id.
            Assert.Equal(ProductCodeId.Kaper, WAPROProduct.ParseGeneralId("kaper"));
            Assert.Equal(ProductCodeId.Fakturka, WAPROProduct.ParseGeneralId("RALSAVEL Fakturka"));
            Assert.Equal(ProductCodeId.Gang, WAPROProduct.ParseGeneralId("PRGKOD:5"));
            Assert.Equal(ProductCodeId.Mag, WAPROProduct.ParseGeneralId("{4F0DDB11-231B-4ABF-B959-1288BA7CC173}"));
            Assert.Equal(ComponentCodeId.ePoczta, WAPROProduct.ParseGeneralId("e-Poczta"));
            // A GUID that matches no product gives null rather than ProductCodeId.None.
            Assert.Null(WAPROProduct.ParseGeneralId("{00000000-0000-0000-0000-000000000000}"));
            Assert.DoesNotContain(ProductCodeId.None, WAPROProduct.AllProducts);
            Assert.True(WAPROProduct.IsComponentCodeId("ePoczta"));
            Assert.Equal(new[] { ProductCodeId.Mag }, ProductCodeId.Mobile.BelongsToProduct());
        }

        [Fact]
        public void ArrayLookupMirrorsNegativeIndexAndSkipsEmptyValues()
        {
            var parts = new[] { "server", "", "db" };
            // A negative index is mirrored rather than counted from the end: -2 reads index 2,
            // which is "db", not index 1.
            Assert.True(parts.TryGetValue(-2, out var db));
            Assert.Equal("db", db);
            // Index 1 holds an empty string, so it counts as not found. Index 3 is past the end
            // and also gives false.
            Assert.False(parts.TryGetValue(1, out _));
            Assert.False(parts.TryGetValue(3, out _));
        }

        [Fact]
        public void StreamRaisesLengthThenPositionOnlyOnChange()
        {
            var seen = new List<string>();
            var stream = new StreamWithEvents<MemoryStream, string>(new MemoryStream(), "ctx");
            stream.LengthChanged += (s, e) => seen.Add("length " + e.Operation + " " + e.Context);
            stream.PositionChanged += (s, e) => seen.Add("position " + e.Operation);

            // Writing two bytes into the empty stream grows it from 0 to 2 and moves the position
            // from 0 to 2, so a length event comes first and then a position event, both tagged
            // Write.
            stream.Write(new byte[] { 1, 2 }, 0, 2);
            stream.Seek(0, SeekOrigin.Begin);
            // The first seek moves the position from 2 to 0 and raises one position event. This
            // second seek changes nothing, so it raises none, and no seek raises a length event.
            stream.Seek(0, SeekOrigin.Begin);

            Assert.Equal(new[] { "length Write ctx", "position Write", "position Seek" }, seen);
        }
    }
}

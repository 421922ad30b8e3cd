/*
 * Checks the static helpers: short number and price text, compressed city text, points along a
 * polyline, angles between positions, list shuffling and Randomizer's timed chance. Test
 * parallelization is off for the whole assembly because tests share Unity's global random seed,
 * the engine loop and singletons.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.External_Assets.Utils;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class HelperTests
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so the engine loop is reset before each one.
        /// </summary>
        public HelperTests() { EngineLoop.Reset(); }

        [Fact]
        public void NumbersAreShortenedAndPricesParsed()
        {
            // 1234 gives 1.2K, so one decimal is kept. 999 stays whole, below the first suffix.
            Assert.Equal(new[] { "2.5B", "1.5M", "1.2K", "999" },
                new double[] { 2500000000, 1500000, 1234, 999 }.Select(StringHelper.FormatNumberToShortString));
            // The price keeps its digits and separators and drops the symbol. The symbol is found
            // whether it leads the number or follows it after a space.
            Assert.Equal("1,299.99", StringHelper.GetPriceStringFromMarketPriceAndCurrency("$1,299.99"));
            Assert.Equal("€", StringHelper.GetCurrencySymbol("5,00 €"));
            Assert.True(StringHelper.IsCurrencyLeading("€5"));
            Assert.False(StringHelper.IsCurrencyLeading("5 €"));
        }

        [Fact]
        public void CityTextSurvivesCompression()
        {
            string city = "{'UniqIdCounter':31,'_ViewBuildingVOs':[]}";
            string packed = ZipHelper.Compress(city);
            // The packed text may hold only Base64 characters, so it can travel inside a coupon
            // key, as the showcity code in ServiceTests sends it.
            Assert.Matches("^[A-Za-z0-9+/=]+$", packed);
            Assert.Equal(city, ZipHelper.Uncompress(packed));
        }

        [Fact]
        public void PathPointsLieOnTheirSegment()
        {
            var points = Enumerable.Range(0, 7).Select(i => new Vector3(i * 10, i, 0)).ToList();
            // Seven points make six segments of equal length, so halfway along the whole line is
            // exactly the fourth point.
            Assert.Equal(points[3], MathHelper._pointOnLineMultiLine(points, 0.5f));
            // Five points make four equal segments. 0.6 of the length is 2.4 segments, which lands
            // 0.4 of the way from x=20 to x=30, at x=24.
            Vector3 p = MathHelper._pointOnLineMultiLine(points.Take(5).ToList(), 0.6f);
            Assert.Equal(24f, p.x, 3);
            // Angles start at +y and turn toward +x: straight up is 0 and straight right is 90.
            Assert.Equal(0f, MathHelper.AngleDirectionFromPosition(Vector3.zero, new Vector3(0, 5, 0)));
            Assert.Equal(90f, MathHelper.AngleDirectionFromPosition(Vector3.zero, new Vector3(5, 0, 0)), 3);
        }

        [Fact]
        public void ShuffleKeepsTheItemsAndChanceWaitsForItsCooldown()
        {
            UnityEngine.Random.InitState(7);
            var list = Enumerable.Range(0, 20).ToList();
            Randomizer.ShuffleList(list);
            Assert.NotEqual(Enumerable.Range(0, 20), list);
            Assert.Equal(Enumerable.Range(0, 20), list.OrderBy(i => i));
            // This seed's first draw is 1, the top of Random.value's range.
            UnityEngine.Random.InitState(1077281552);
            // The same seed is set again before the array shuffle, so both shuffles see that top
            // draw. The sort check then shows the array still holds 0 to 19 once each.
            Randomizer.ShuffleList(list);
            UnityEngine.Random.InitState(1077281552);
            int[] array = list.ToArray();
            Randomizer.ShuffleArray(array);
            Assert.Equal(Enumerable.Range(0, 20), array.OrderBy(i => i));

            Randomizer r = Randomizer.Instance();
            // At the reset time the call is refused. One second of engine time later the same key
            // is granted, and an immediate call with 1 as its third argument is refused again.
            Assert.False(r.SanceInTime("bonus", 1f, 0f));
            EngineLoop.Tick(1f);
            Assert.True(r.SanceInTime("bonus", 1f, 0f));
            Assert.False(r.SanceInTime("bonus", 1f, 1f));
        }
    }
}

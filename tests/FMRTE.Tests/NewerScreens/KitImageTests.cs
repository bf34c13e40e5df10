using Norvatec.Framework.Media.Imaging;
using Xunit;

namespace FMRTE.Tests.NewerScreens
{
    public class KitImageTests
    {
        private static NorvatecBitmapImage Pixels(params byte[] bgra) => new NorvatecBitmapImage(bgra.Length / 4, 1, bgra);

        /// <summary>
        /// The kit number's template: a pixel within the tolerance of a key colour takes the kit's colour (the
        /// first pair that matches) and keeps its alpha; a pixel further off stays.
        /// </summary>
        [Fact]
        public void RecolouringSwapsKeyColoursWithinTheTolerance()
        {
            NorvatecBitmapImage image = Pixels(10, 5, 230, 128, 0, 200, 0, 255, 0, 0, 160, 255);

            KitColor.Replace(image, 60, true, (KitColor.Primary, KitColor.FromString("#102030")), (KitColor.Primary, new KitColor(1, 1, 1)));

            Assert.Equal(new byte[] { 0x30, 0x20, 0x10, 128, 0, 200, 0, 255, 0, 0, 160, 255 }, image.Pixels);
        }

        /// <summary>
        /// The number is laid over the kit by its alpha, at its place, clipped to the kit's size.
        /// </summary>
        [Fact]
        public void TheNumberIsLaidOverTheKitByItsAlphaAndClipped()
        {
            NorvatecBitmapImage kit = Pixels(100, 100, 100, 255, 100, 100, 100, 255);
            NorvatecBitmapImage number = Pixels(0, 0, 0, 0, 200, 200, 200, 255);

            NorvatecBitmapImage result = NorvatecBitmapImage.Overlay(number, kit, 1, 0, 0f);

            Assert.Equal(new byte[] { 100, 100, 100, 255, 100, 100, 100, 255 }, result.Pixels);
            Assert.Equal(new byte[] { 100, 100, 100, 255, 200, 200, 200, 255 }, NorvatecBitmapImage.Overlay(number, kit, 0, 0, 0f).Pixels);
        }
    }
}

/*
 * The shared images are read while the main window and its tools are built; one that fails to
 * load stops the program at start (Program swallows the error and exits without a word).
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using Xunit;

namespace GalviTix.Tests.Controls
{
    public class ImagesTests
    {
        [Fact]
        public void EveryImageTheFormsUseLoads()
        {
            var missing = typeof(BELTAVEL.Images.Properties.Resources)
                .GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(Bitmap))
                .Where(p => p.GetValue(null) == null)
                .Select(p => p.Name);
            Assert.Empty(missing);
        }
    }
}

using System;
using System.ComponentModel;
using Infragistics.Win.Misc;
using Infragistics.Win.Misc.CommonControls;
using Xunit;

namespace DetectorTools.Tests
{
    /// <summary>The licence-checked components: the stand-in licence provider refuses, so each constructor stops at its check.</summary>
    public class LicenceTests
    {
        [Fact]
        public void LicenceCheckedConstructorsStopAtTheRefusal()
        {
            Assert.Throws<LicenseException>(() => new UltraDropDownButton());
            Assert.Throws<LicenseException>(() => new AnimationControl());
            Assert.Throws<LicenseException>(() => new UltraFlowLayoutManager());
            Assert.Throws<LicenseException>(() => new UltraGridBagLayoutManager());
            Assert.Throws<LicenseException>(() => new Infragistics.Win.UltraWinEditors.UltraTextEditor());
        }
    }
}

using System;
using Android.OS;
using Android.Runtime;
using com.dalvanix;
using Xunit;

namespace Tests
{
    // Jobs 10 to 12: settings, User-Agent, analytics on resume and pause.
    public class DeviceTests
    {
        [Fact]
        public void Settings_OutliveARestart_AndGiveTheDefaultForAMissingName()
        {
            using var phone = new Phone();
            ApplSettings.SaveData("token", "abc");
            // Constructing another MainApp replaces Application.Context, so the reads below go
            // through a fresh application as after a restart.
            new MainApp(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);

            Assert.Equal("abc", ApplSettings.GetData("token"));
            Assert.Equal("none", ApplSettings.GetData("never saved", "none"));
        }

        [Fact]
        public void UserAgent_NamesDeviceAndAndroidVersion()
        {
            Assert.Equal("Android; Samsung SM-A525F; Tiramisu (13)", MainApp.GetUserAgentString());
        }

        [Fact]
        public void DeviceName_IsTheModelWhenItStartsWithTheManufacturer_Capitalised()
        {
            string manufacturer = Build.Manufacturer, model = Build.Model;
            try
            {
                // A model that already begins with the manufacturer is used alone with its first
                // letter capitalised, and empty fields leave the device part empty; the finally
                // block restores the static Build fields for the other tests.
                Build.Manufacturer = "Google";
                Build.Model = "Google Pixel 7";
                Assert.Equal("Android; Google Pixel 7; Tiramisu (13)", MainApp.GetUserAgentString());
                Build.Manufacturer = "xiaomi";
                Build.Model = "xiaomi 13";
                Assert.Equal("Android; Xiaomi 13; Tiramisu (13)", MainApp.GetUserAgentString());
                Build.Manufacturer = "";
                Build.Model = "";
                Assert.Equal("Android; ; Tiramisu (13)", MainApp.GetUserAgentString());
            }
            finally
            {
                Build.Manufacturer = manufacturer;
                Build.Model = model;
            }
        }

        [Fact]
        public void ResumeAndPause_AreReportedToAppMetrica()
        {
            using var phone = new Phone().Start();
            Assert.Contains("I/AppMetrica: resumeSession TilesActivity", phone.Logcat);

            phone.Activity.PerformPause();
            Assert.Contains("I/AppMetrica: pauseSession TilesActivity", phone.Logcat);
        }
    }
}

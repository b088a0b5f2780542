/*
 * Tests the iAssist tab of the client through the ClientTestBase helpers. Each test opens the form
 * and runs its handlers by name, then checks the form's fields and labels, the passwd line of the
 * copied ini file, the AxedaDesktop service status and the logged events. The constructor copies
 * both files beside the client before every test, so each test starts from the same ini contents.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace ConnectionsInsight.Tests
{
    /// <summary>The iAssist tab, with vncpwd.exe and AxedaDesktop.ini beside the client.</summary>
    public class IAssistTests : ClientTestBase
    {
        public IAssistTests()
        {
            // Passing true overwrites any copy left by an earlier test, so each test starts from
            // the shipped ini file.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "vncpwd.exe"), StartupFile("vncpwd.exe"), true);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "host", "AxedaDesktop.ini"), StartupFile("AxedaDesktop.ini"), true);
        }

        static string IniPassword()
        {
            // Single throws if the ini has no passwd= line or has more than one, and Substring(7)
            // drops the seven characters of "passwd=" so only the value is returned.
            return File.ReadAllLines(StartupFile("AxedaDesktop.ini")).Single(l => l.StartsWith("passwd=")).Substring(7);
        }

        [Fact]
        public void ASessionStartsWithAFreshPasswordAndEndsWithANewEncoding()
        {
            Open();
            Click("iAssistButton_Click");

            Assert.Matches("^[1-8]{8}$", Field<Label>("sessionPasswordValueLabel").Text);
            // The encoded form is sixteen uppercase hex digits followed by a literal 00.
            Assert.Matches("^[0-9A-F]{16}00$", IniPassword());
            Assert.Equal(ServiceControllerStatus.Running, Status("AxedaDesktop"));
            Assert.Equal("Disable iAssist", Field<Button>("iAssistButton").Text);
            Assert.NotEqual("", Field<Label>("sessionStartValueLabel").Text);
            Call("UpdateIAssist");
            // Right after the start, the refreshed duration must be under ten seconds, for example
            // 00:00:03.
            Assert.Matches("^00:00:0[0-9]$", Field<Label>("sessionDurationValueLabel").Text);
            string sessionEncoding = IniPassword();

            Click("iAssistButton_Click");
            Assert.Matches("^[0-9A-F]{16}00$", IniPassword());
            // Ending the session writes a new encoding, so the value must differ from the one
            // captured while the session ran.
            Assert.NotEqual(sessionEncoding, IniPassword());
            Assert.Equal(ServiceControllerStatus.Stopped, Status("AxedaDesktop"));
            Assert.Equal("Enable iAssist", Field<Button>("iAssistButton").Text);
            Assert.Equal("", Field<Label>("sessionStartValueLabel").Text);
            Assert.Equal("", Field<Label>("sessionPasswordValueLabel").Text);
            // The end event is expected before the start event, so LogEvents yields the newest
            // entry first.
            Assert.Equal(new[] { "iAssist session ended", "iAssist session started" }, LogEvents());
        }

        [Theory]
        [InlineData("1 hour", 1.0)]
        [InlineData("2 hours", 2.0)]
        [InlineData("3 hours", 3.0)]
        [InlineData("6 hours", 6.0)]
        [InlineData("12 hours", 12.0)]
        [InlineData("1 day", 24.0)]
        [InlineData("2 days", 48.0)]
        [InlineData("3 days", 72.0)]
        [InlineData("1 week", 168.0)]
        public void AnAutomaticSessionEndsAfterTheChosenTimeout(string timeout, double hours)
        {
            Open();
            SetField("settingsAutomaticallyEndIAssistSessions", true);
            SetField("settingsIAssistSessionsTimeout", timeout);
            Click("iAssistButton_Click");

            TimeSpan span = Field<DateTime>("iAssistSessionEndDateTime") - Field<DateTime>("iAssistSessionStartDateTime");
            // A tolerance of 0.01 hours (36 seconds) absorbs the time the client takes between its
            // two timestamps; for "1 day" the span must fall between 23.99 and 24.01 hours.
            Assert.InRange(span.TotalHours, hours - 0.01, hours + 0.01);
            Assert.Contains(Field<DateTime>("iAssistSessionEndDateTime").ToShortTimeString(), Field<Label>("iAssistExplanationLabel").Text);

            // Putting the end time one second in the past lets the next update see the timeout as
            // reached without waiting hours.
            SetField("iAssistSessionEndDateTime", DateTime.Now.AddSeconds(-1));
            Call("UpdateIAssist");
            Assert.False(Field<bool>("iAssistEnabled"));
            Assert.Equal(ServiceControllerStatus.Stopped, Status("AxedaDesktop"));
        }

        [Fact]
        public void PasswordsAreEightDigitsFromOneToEightAndEncodedEachTime()
        {
            Open();
            var seen = new System.Collections.Generic.HashSet<string>();
            for (int i = 0; i < 4; i++)
            {
                Call("GenerateAxedaDesktopPassword");
                string password = Field<string>("axedaDesktopPassword");
                Assert.Matches("^[1-8]{8}$", password);
                Assert.Matches("^[0-9A-F]{16}00$", Field<string>("encryptedAxedaDesktopPassword"));
                // The password and its encoding are joined, so four distinct entries mean no
                // generated pair repeated across the four calls.
                seen.Add(password + Field<string>("encryptedAxedaDesktopPassword"));
            }
            Assert.Equal(4, seen.Count);
            // Generation must not leave temp.tmp behind next to the client.
            Assert.False(File.Exists(StartupFile("temp.tmp")));
        }

        [Fact]
        public void ExitDuringASessionEndsIt()
        {
            Open();
            Click("iAssistButton_Click");
            Click("exitToolStripMenuItem_Click");

            Assert.False(Field<bool>("iAssistEnabled"));
            Assert.Equal(ServiceControllerStatus.Stopped, Status("AxedaDesktop"));
            // Index 0 is the newest event, so the exit handler must log the end of the session
            // last.
            Assert.Equal("iAssist session ended", LogEvents()[0]);
        }
    }
}

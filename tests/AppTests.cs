using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using Xunit;

namespace SelectedItem_PathToRoot.Tests
{
    public class AppTests
    {
        private static App Started()
        {
            var app = new App();
            Plugin.Start(app);
            return app;
        }

        private static string Select(App app, params string[] texts)
        {
            var output = new StringWriter();
            var listener = new TextWriterTraceListener(output);
            Trace.Listeners.Add(listener);
            foreach (var text in texts)
                Plugin.Run(app, () => Plugin.Find(app.RootVisual, text).IsSelected = true);
            Trace.Listeners.Remove(listener);
            return output.ToString();
        }

        [Fact]
        public void StartedAppShowsTheSampleTree()
        {
            Assert.Equal(
                "1\n  1.1\n    1.1.1\n    1.1.2\n    1.1.3\n  1.2\n    1.2.1\n    1.2.2\n    1.2.3\n  1.3\n    1.3.1\n    1.3.2\n    1.3.3\n" +
                "2\n  2.1\n    2.1.1\n    2.1.2\n  2.2\n    2.2.1\n    2.2.2",
                Plugin.Show(Started().RootVisual));
        }

        [Fact]
        public void SelectingItemsWritesTheirPathsFromTheRoot()
        {
            Assert.Equal("1\\1.2\\1.2.3\n2\n", Select(Started(), "1.2.3", "2"));
        }

        [Fact]
        public void UnhandledErrorIsReportedAsScriptErrorAndTheAppGoesOn()
        {
            var app = Started();
            var errors = new StringWriter();
            var standardError = Console.Error;
            Console.SetError(errors);
            Plugin.Run(app, () => throw new Exception("a \"b\" c:\\d\r\ne"));
            Console.SetError(standardError);
            // The expected report has the double quotes turned into apostrophes and the CR LF
            // turned into a bare newline, and the stack trace follows from "   at ". The next line
            // then checks that selection still works.
            Assert.StartsWith("Script error: Unhandled Error in Silverlight Application a 'b' c:\\d\ne   at ", errors.ToString());
            Assert.Equal("1\\1.3\n", Select(app, "1.3"));
        }
    }
}

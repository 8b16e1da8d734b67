using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Xml.Linq;
using Xunit;

namespace XamlSevenSegment.Tests
{
    /// <summary>
    /// WPF cannot be loaded here, so the start is checked as far as the built files go: the page
    /// that App.xaml starts with must be compiled into the program's resources.
    /// </summary>
    public class StartTest
    {
        [Fact]
        public void StartupPageIsCompiledIntoTheProgram()
        {
            // The test runs from tests/XamlSevenSegment.Tests/bin/<Configuration>/net10.0/.
            DirectoryInfo outputFolder = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            String configuration = outputFolder.Parent.Name;
            String root = outputFolder.Parent.Parent.Parent.Parent.Parent.FullName;
            String programFolder = Path.Combine(root, "src", "XamlSevenSegment");

            XElement application = XDocument.Load(Path.Combine(programFolder, "App.xaml")).Root;
            String startupUri = (String)application.Attribute("StartupUri");
            Assert.False(String.IsNullOrEmpty(startupUri));
            String compiledPage = Path.ChangeExtension(startupUri, ".baml").ToLowerInvariant();

            Assembly program = Assembly.LoadFile(Path.Combine(programFolder, "bin", configuration, "net48", "XamlSevenSegment.exe"));
            using (Stream resources = program.GetManifestResourceStream("XamlSevenSegment.g.resources"))
            using (ResourceReader reader = new ResourceReader(resources))
            {
                List<String> compiledPages = new List<String>();
                IDictionaryEnumerator entries = reader.GetEnumerator();
                while (entries.MoveNext())
                {
                    compiledPages.Add((String)entries.Key);
                }
                Assert.Contains(compiledPage, compiledPages);
            }
        }
    }
}

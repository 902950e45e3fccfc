#:project ../src/SelectedItem_PathToRoot.csproj
// Stand-in for the page that hosts the application in the browser: starts it, shows the tree, and
// selects the item that shows each line typed.
using System.Diagnostics;
using System.Windows;
using SelectedItem_PathToRoot;

Trace.Listeners.Add(new ConsoleTraceListener());
var app = new App();
Plugin.Start(app);
Console.WriteLine(Plugin.Show(app.RootVisual));
string? line;
while ((line = Console.ReadLine()) != null)
{
    var item = Plugin.Find(app.RootVisual, line);
    if (item == null)
        Console.WriteLine($"No item shows '{line}'.");
    else
        Plugin.Run(app, () => item.IsSelected = true);
}
Plugin.Exit(app);

// Stand-in for the browser page that hosts SL3Demo: each argument name.Property=value sets a property
// of an element, any other clicks the button of that caption or name; last the screen is printed.
using System;
using System.Windows;

Plugin.Start(new SL3Demo.App());
foreach (var arg in args)
{
    int dot = arg.IndexOf('.'), equals = arg.IndexOf('=');
    if (equals < 0)
        Plugin.Click(arg);
    else
        Xaml.Set(Plugin.Find(arg[..dot]), arg[(dot + 1)..equals], arg[(equals + 1)..]);
}
Console.Write(Plugin.Screen());

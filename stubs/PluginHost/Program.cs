// The start: a console program that does the browser page's and the Silverlight plug-in's part
// for the game, through the Silverlight stand-in. It puts the game in a 600 by 430 plug-in on a
// page whose HTML bridge is on, runs it in real time, and hands it the commands read from
// standard input until that ends. It prints what changes on screen and what the plug-in reports.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;

namespace PluginHost
{
    public static class Program
    {
        private const string Usage = "commands: move X Y, down X Y, click NAME, wait SECONDS, show";

        public static int Main()
        {
            BlockingCollection<string> commands = new BlockingCollection<string>();
            Thread reader = new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                    commands.Add(line);
                commands.CompleteAdding();
            });
            reader.IsBackground = true;
            Plugin.Report += Console.WriteLine;
            try
            {
                Plugin.Start(typeof(VelreVio.AirHockey.App), new Size(600, 430), new Size(1200, 1000), true, "silverlightControl");
                reader.Start();
                DateTime waitUntil = DateTime.MinValue;
                string shown = null;
                while (true)
                {
                    Plugin.Run(TimeSpan.FromMilliseconds(20));
                    string now = Summary();
                    if (now != shown)
                        Console.WriteLine(now);
                    shown = now;
                    string command;
                    if (DateTime.Now < waitUntil)
                        continue;
                    if (commands.TryTake(out command))
                        Execute(command, ref waitUntil);
                    else if (commands.IsCompleted)
                        break;
                }
                Plugin.Stop();
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("the plug-in stopped on an unhandled error: " + ex);
                return 1;
            }
        }

        private static void Execute(string command, ref DateTime waitUntil)
        {
            string[] words = command.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            double x, y, seconds;
            if (words.Length == 0)
                return;
            // Only pointer moves, left-button presses and clicks on a named button reach the
            // plug-in here. A browser would also deliver button releases, keys and the wheel, and
            // this host never sends those.
            if (words.Length == 3 && words[0] == "move" && Number(words[1], out x) && Number(words[2], out y))
                Plugin.MouseMove(x, y);
            else if (words.Length == 3 && words[0] == "down" && Number(words[1], out x) && Number(words[2], out y))
                Plugin.MouseLeftButtonDown(x, y);
            else if (words.Length == 2 && words[0] == "click")
            {
                if (!Plugin.Click(words[1]))
                    Console.WriteLine("no button named " + words[1] + " is shown");
            }
            else if (words.Length == 2 && words[0] == "wait" && Number(words[1], out seconds))
                waitUntil = DateTime.Now.AddSeconds(seconds);
            else if (words.Length == 1 && words[0] == "show")
                Show(Application.Current.RootVisual, "");
            else
                Console.WriteLine("cannot read \"" + command + "\"; " + Usage);
        }

        private static bool Number(string word, out double value)
        {
            return double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// The pages shown (the user controls nearest the root) and the visible texts.
        /// </summary>
        private static string Summary()
        {
            List<string> pages = new List<string>();
            List<string> texts = new List<string>();
            Collect(Application.Current.RootVisual, true, pages, texts);
            return "shown: " + string.Join(" + ", pages) + (texts.Count > 0 ? " | " + string.Join(" | ", texts) : "");
        }

        private static void Collect(UIElement element, bool abovePages, List<string> pages, List<string> texts)
        {
            if (element.Visibility != Visibility.Visible)
                return;
            bool page = abovePages && element is UserControl && element != Application.Current.RootVisual;
            if (page)
                pages.Add(element.GetType().Name);
            string text = TextOf(element);
            if (!string.IsNullOrEmpty(text))
                texts.Add(text);
            foreach (UIElement child in Plugin.ChildrenOf(element))
                Collect(child, abovePages && !page, pages, texts);
        }

        private static string TextOf(UIElement element)
        {
            if (element is TextBlock)
                return ((TextBlock)element).Text;
            if (element is ToggleButton)
                return (((ToggleButton)element).IsChecked == true ? "(*) " : "( ) ") + ((ToggleButton)element).Content;
            if (element is ButtonBase)
                return "[" + ((ButtonBase)element).Content + "]";
            return null;
        }

        /// <summary>
        /// Prints each element of the tree: type, name, place and size in plug-in pixels,
        /// visibility and text.
        /// </summary>
        private static void Show(UIElement element, string indent)
        {
            FrameworkElement framework = (FrameworkElement)element;
            Point place = Plugin.Place(element);
            string text = TextOf(element);
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}{1}{2} at ({3:0.#}, {4:0.#}) size {5:0.#} x {6:0.#} {7}{8}",
                indent, element.GetType().Name, framework.Name == null ? "" : " " + framework.Name, place.X, place.Y,
                framework.Width, framework.Height, element.Visibility, text == null ? "" : " \"" + text + "\""));
            foreach (UIElement child in Plugin.ChildrenOf(element))
                Show(child, indent + "  ");
        }
    }
}

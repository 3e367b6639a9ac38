/*
 * Reads --kind ProgID pairs from the arguments to override the default drivers, then runs each
 * remaining argument as a command, or each line of standard input when there are none. A command
 * names a driver kind and a member. The driver is created on first use and cached per kind, the
 * member is reached by reflection with text values converted to its types, and the result is
 * printed, or else the exception's type and message. Cached drivers that are disposable are
 * disposed at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using ASCOM.DalroTix.UI;
using ASCOM.DeviceInterface;

namespace DriverClient
{
    /// <summary>
    /// A short ASCOM client. Usage: DriverClient [--focuser ProgID] [--rotator ProgID]
    /// [--telescope ProgID] ["command" ...]; without commands it reads them from standard input,
    /// one a line: &lt;focuser|rotator|telescope&gt; &lt;Member&gt; [values].
    /// </summary>
    internal static class Program
    {
        private static readonly Dictionary<string, string> ProgIds = new Dictionary<string, string>
        {
            { "focuser", "ASCOM.DalroTix.Focuser" },
            { "rotator", "ASCOM.DalroTix.Rotator" },
            { "telescope", "ASCOM.Simulator.Telescope" }
        };
        private static readonly Dictionary<string, object> Drivers = new Dictionary<string, object>();

        [STAThread]
        private static void Main(string[] args)
        {
            var commands = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                // An argument starting with '--' consumes the next one as its ProgID, so
                // "--focuser X" sets focuser to X; a final '--name' with nothing after it is
                // treated as a command.
                if (args[i].StartsWith("--") && i + 1 < args.Length)
                    ProgIds[args[i].Substring(2)] = args[++i];
                else
                    commands.Add(args[i]);
            }
            if (commands.Count == 0)
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                    Run(line);
            }
            commands.ForEach(Run);
            foreach (IDisposable driver in Drivers.Values.OfType<IDisposable>())
                driver.Dispose();
        }

        private static void Run(string line)
        {
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 2)
                return;
            try
            {
                object driver = Driver(words[0]);
                if (words[0] == "focuser" && words[1] == "TempCompSetup")
                    ShowTempCompSetup((IFocuserV2)driver);
                else
                    Console.WriteLine(Show(Invoke(driver, words[1], words.Skip(2).ToArray())));
            }
            catch (Exception ex)
            {
                // Reflection wraps an exception thrown by the member, so the inner exception is
                // printed to show the driver's own error.
                if (ex is TargetInvocationException && ex.InnerException != null)
                    ex = ex.InnerException;
                Console.WriteLine($"{ex.GetType().FullName}: {ex.Message}");
            }
        }

        private static object Driver(string kind)
        {
            if (!Drivers.TryGetValue(kind, out object driver))
            {
                string progId = ProgIds[kind];
                // Any kind other than focuser or rotator, such as one added with '--name', is
                // created as a Telescope; a kind with no ProgID throws KeyNotFoundException, which
                // Run prints.
                driver = kind == "focuser" ? new ASCOM.DriverAccess.Focuser(progId)
                    : kind == "rotator" ? new ASCOM.DriverAccess.Rotator(progId)
                    : (object)new ASCOM.DriverAccess.Telescope(progId);
                Drivers[kind] = driver;
            }
            return driver;
        }

        private static void ShowTempCompSetup(IFocuserV2 focuser)
        {
            using (var form = new TempCompSetupForm(focuser))
                form.ShowDialog();
        }

        /// <summary>
        /// Gets a property (no value) or sets it, or calls the method; the last parameter takes
        /// the rest of the line, and missing parameters are empty or their defaults.
        /// </summary>
        private static object Invoke(object target, string member, string[] values)
        {
            PropertyInfo property = target.GetType().GetProperty(member);
            if (property != null)
            {
                if (values.Length == 0)
                    return property.GetValue(target);
                // All words after the member name are rejoined with single spaces and converted to
                // the property type, so "focuser TempComp true" sets TempComp to true.
                property.SetValue(target, Parse(string.Join(" ", values), property.PropertyType));
                return "done";
            }
            // Among methods with that name, the one whose parameter count is closest to the number
            // of values is chosen, and ties go to whichever GetMethods lists first.
            MethodInfo method = target.GetType().GetMethods().Where(m => m.Name == member)
                .OrderBy(m => Math.Abs(m.GetParameters().Length - values.Length)).FirstOrDefault()
                ?? throw new MissingMemberException(target.GetType().Name, member);
            ParameterInfo[] parameters = method.GetParameters();
            // Values fill the parameters in order, and the last parameter takes all the remaining
            // words, so "Action Foo a b" passes "Foo" and "a b"; a parameter with no value gets
            // its default, or an empty string if it has none.
            object[] arguments = parameters.Select((p, i) =>
                i < values.Length ? Parse(i == parameters.Length - 1 ? string.Join(" ", values.Skip(i)) : values[i], p.ParameterType)
                : p.HasDefaultValue ? p.DefaultValue : string.Empty).ToArray();
            object result = method.Invoke(target, arguments);
            return method.ReturnType == typeof(void) ? "done" : result;
        }

        private static object Parse(string text, Type type) => Convert.ChangeType(text, type, CultureInfo.InvariantCulture);

        /// <summary>
        /// Collections such as SupportedActions print as comma-separated items, a string prints as
        /// it is, and null prints as an empty line.
        /// </summary>
        private static string Show(object result) =>
            result is IEnumerable items && !(result is string) ? string.Join(", ", items.Cast<object>()) : Convert.ToString(result, CultureInfo.InvariantCulture);
    }
}

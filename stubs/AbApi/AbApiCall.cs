// Stand-in for the maker's AbApi library: the call of the maker's product service (update check
// and commands for the program) and the texts of its balloons. A plain stand-in: there is no
// service, so a call gathers its parameters and gets no commands back.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace AbApi
{
    public class AbApiCall
    {
        /// <summary>
        /// The parameters of the call.
        /// </summary>
        protected Dictionary<string, string> data = new Dictionary<string, string>();

        /// <summary>
        /// The commands the service answered with.
        /// </summary>
        protected IEnumerable<XElement> Commands { get; private set; } = Enumerable.Empty<XElement>();

        /// <summary>
        /// Gathers the parameters and handles the answer: none, as there is no service.
        /// </summary>
        public void Call(bool silent)
        {
            data = new Dictionary<string, string>();
            AddDefaultCallParameters();
            Commands = Enumerable.Empty<XElement>();
            HandleCommands();
        }

        public virtual void AddDefaultCallParameters()
        {
            var name = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName();
            data["appName"] = name.Name;
            data["version"] = name.Version.ToString();
        }

        protected virtual void HandleCommands()
        {
            foreach (var command in Commands)
            {
                if (command.Name == "UpdateAvailableAt")
                {
                    HandleElementUpdateAvailableAt(command);
                }
            }
        }

        /// <summary>
        /// An update is offered; the plain stand-in is never offered one.
        /// </summary>
        protected virtual void HandleElementUpdateAvailableAt(XElement xml)
        {
        }
    }

    /// <summary>
    /// The texts of the library's balloons.
    /// </summary>
    public class LanguageStrings
    {
        public static LanguageStrings Instance { get; } = new LanguageStrings();

        public string LanguageFileUpdated { get; set; } = "The language file was updated.";
        public string NetworkIssueText { get; set; } = "The program could not connect to the internet.";
        public string RegistrationSuccessfulAppFree { get; set; } = "Registration successful: the program is unlocked.";
    }
}

using Microsoft.Win32;
using System;
using System.IO;
using System.Management;
using System.ServiceModel;
using System.Text;
using System.Xml.Serialization;
using System.Windows;
using System.Collections.Generic;
using FMRTE_Framework.ActionsCenter.XML;
using FMRTE_Framework.Settings;
using System.Linq;

namespace FMRTE_Framework.ActionsCenter
{
    /// <summary>
    /// Classe que manipula as actions executadas no motor
    /// </summary>
    static partial class ActionManager
    {
        /// <summary>
        /// key = path do arquivo
        /// value = action manager exporter
        /// </summary>
        private static Dictionary<string, ActionManagerExporter> actions = new Dictionary<string, ActionManagerExporter>();

        /// <summary>
        /// Números gerados no dia que estão disponíveis para serem excluídos
        /// </summary>
        private static List<string> generatedNumbersAvailable = new List<string>();

        /// <summary>
        /// Variavel que define o nó de agente
        /// </summary>
        public static bool isAgentNode = false;

        /// <summary>
        /// The preset manager's choice to load the presets when the editor starts.
        /// </summary>
        public static bool LoadOnStartup = true;

        /// <summary>
        /// Categories added in the preset manager that no saved preset uses yet.
        /// </summary>
        private static List<string> storedCategories = new List<string>();

        /// <summary>
        /// Setting this replaces the whole registry. The list of generated numbers is left as it
        /// was.
        /// </summary>
        public static Dictionary<string, ActionManagerExporter> Actions
        {
            get
            {
                return actions;
            }
            set
            {
                actions = value;
            }
        }

        /// <summary>
        /// Pegar parte do <see cref="Action"/> que deseja exportar
        /// </summary>
        /// <param name="path"></param>
        /// <param name="destinationType"></param>
        public static string getActionPart(string path, DestinationType destinationType)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version='1.0' encoding='ISO-8859-1' ?>");
            sb.AppendLine("<configs>");
            // Time and date use the current culture's short formats, so this text differs between
            // machine locales.
            sb.AppendLine("<!-- Data: " + DateTime.Now.ToShortTimeString() + " " + DateTime.Now.ToShortDateString() + " -->");
            sb.AppendLine("<!-- Path da Action: " + path + " -->");
            sb.AppendLine("<!-- Destino: " + destinationType + " -->");

            return sb.ToString();
        }

        /// <summary>
        /// Salva o arquivo de conteúdo das actions
        /// </summary>
        /// <param name="text"></param>
        public static void saveFileWithError(string text)
        {
            try
            {
                // The directory must already exist, or the exception ends up in the message box.
                // FileMode.Create truncates the file, so each call replaces the previous error
                // text.
                var path = Path.Combine(FMRTESettings.PreferencesFolder, "Action Manager Files", "ActionManagerError.txt");

                using (var fs = new FileStream(path, FileMode.Create))
                using (var sw = new StreamWriter(fs))
                {
                    sw.WriteLine(text);
                    sw.Close();
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBoxResult messageBoxResult = MessageBox
                            .Show("Erro no método saveFileWithError. Arquivo: ActionManager.cs" + ex.Message);
            }
        }

        /// <summary>
        /// Salva um Action Manager
        /// </summary>
        /// <param name="pathArquivo"></param>
        /// <param name="actionManager"></param>
        private static void saveActionManagerExporter(string pathArquivo, ActionManagerExporter actionManager)
        {
            // The old entry is removed first because Dictionary.Add throws on a duplicate key.
            // Reading the same file again therefore replaces its entry instead of failing.
            if (actions.TryGetValue(pathArquivo, out _))
                if (!actions.Remove(pathArquivo)) { };

            actions.Add(pathArquivo, actionManager);
        }

        /// <summary>
        /// Registra a action caso ainda não exista uma action com o mesmo nome
        /// </summary>
        /// <param name="path"></param>
        /// <param name="actionManager"></param>
        /// <returns></returns>
        public static bool changeActionStatus(string path, ActionManagerExporter actionManager)
        {
            // Every name lookup here ignores case, so "Backup" and "BACKUP" count as one action.
            // The first action registered under a name keeps it, even when a different path is
            // passed.
            if (ActionManager.getActionExporterByName(actionManager.Command) == null)
            {
                ActionManager.saveActionManagerExporter(path, actionManager);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Registra a action, caso ainda não exista, e salva o seu arquivo
        /// </summary>
        /// <param name="path"></param>
        /// <param name="actionManager"></param>
        public static bool createAndSaveNewAction(string path, ActionManagerExporter actionManager)
        {
            // The file is written only when registration succeeded. A name already present returns
            // false and nothing is saved.
            if (ActionManager.changeActionStatus(path, actionManager))
            {
                ActionManager.saveActionXMLFile(actionManager.Command);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Desativa a action pelo nome
        /// </summary>
        /// <param name="actionName"></param>
        /// <returns></returns>
        public static bool deactiveAction(string actionName)
        {
            // This stops at the first name match in dictionary enumeration order. Other entries
            // with the same name keep their state.
            foreach (var actionPath in ActionManager.actions)
            {
                if (actionPath.Value.Command.Equals(actionName, StringComparison.InvariantCultureIgnoreCase))
                {
                    // The flag is set before saving so that the written file carries the new
                    // state.
                    actionPath.Value.Registered = false;
                    ActionManager.saveActionXMLFile(actionName);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Ativa a action pelo nome
        /// </summary>
        /// <param name="actionName"></param>
        /// <returns></returns>
        public static bool activeAction(string actionName)
        {
            foreach (KeyValuePair<string, ActionManagerExporter> actionPath in ActionManager.actions)
            {
                if (actionPath.Value.Command.Equals(actionName, StringComparison.InvariantCultureIgnoreCase))
                {
                    // The flag is set before saving so that the written file carries the new
                    // state.
                    actionPath.Value.Registered = true;
                    ActionManager.saveActionXMLFile(actionName);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Obtém uma action pelo nome
        /// </summary>
        /// <param name="actionName"></param>
        /// <returns></returns>
        public static ActionList getActionByName(string actionName)
        {
            foreach (KeyValuePair<string, ActionManagerExporter> actionPath in ActionManager.actions)
            {
                if (actionPath.Value.Command.Equals(actionName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return actionPath.Value.Actions;
                }
            }

            return null;
        }

        public static KeyValuePair<string, ActionManagerExporter> getKeyPairValueByActionName(string actionName)
        {
            foreach (KeyValuePair<string, ActionManagerExporter> actionPath in ActionManager.actions)
                if (actionPath.Value.Command.Equals(actionName, StringComparison.InvariantCultureIgnoreCase))
                    return actionPath;

            // KeyValuePair is a struct and cannot be null, so "not found" comes back as an empty
            // key with a null Value.
            return new KeyValuePair<string, ActionManagerExporter>("", null);
        }

        /// <summary>
        /// Obtém uma about Exporter pelo nome
        /// </summary>
        /// <param name="actionName"></param>
        /// <returns></returns>
        public static ActionManagerExporter getActionExporterByName(string actionName)
        {
            foreach (KeyValuePair<string, ActionManagerExporter> actionPath in ActionManager.actions)
                if (actionPath.Value.Command.Equals(actionName, StringComparison.InvariantCultureIgnoreCase))
                    return actionPath.Value;

            return null;
        }

        /// <summary>
        /// Obtém o path por um nome procurando no dicionário
        /// </summary>
        /// <param name="actionName"></param>
        /// <returns></returns>
        public static string getActionPathbyName(string actionName)
        {
            foreach (KeyValuePair<string, ActionManagerExporter> actionPath in ActionManager.actions)
                if (actionPath.Value.Command.Equals(actionName, StringComparison.InvariantCultureIgnoreCase))
                    return actionPath.Key;

            // An empty string means no action has that name.
            return "";
        }

        /// <summary>
        /// Salva o arquivo XML de todas as actions armazenadas
        /// </summary>
        /// <param name="path"></param>
        public static void saveAllActionXMLFiles(string path)
        {
            try
            {
                // An exception from one file ends the loop, so the actions after it are not saved.
                foreach (var actionPath in ActionManager.actions)
                    ActionManager.saveActionXMLFile(path, actionPath.Value.Command);
            }
            catch (Exception ex)
            {
                MessageBoxResult messageBoxResult = MessageBox
                        .Show("Erro no método de ActionManager%deserializeFile", "FMRTE XP", MessageBoxButton.OK, MessageBoxImage.Error);

                LogHelper.Logger.Error(ex);
            }
        }

        /// <summary>
        /// Deserializa uma lista de action manger exporter através de um caminho de arquivo xml
        /// </summary>
        /// <param name="pathToXml"></param>
        public static bool deserializeFile(string pathToXml)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ActionManagerExporter));

                using (TextReader reader = new StreamReader(pathToXml))
                {
                    ActionManagerExporter actionManagerDeserialized = (ActionManagerExporter)serializer.Deserialize(reader);
                    reader.Close();

                    // Entries are keyed by file path and skip the name check in
                    // changeActionStatus. Two files holding the same action name can both be
                    // registered this way.
                    saveActionManagerExporter(pathToXml, actionManagerDeserialized);
                }

                return true;
            }
            catch(IOException io)
            {
                // IOException covers a missing, locked or unreadable file. A malformed document
                // raises InvalidOperationException from Deserialize and falls to the general
                // handler.
                MessageBox.Show("Erro no método de deserializeFile " + io.Message, "FMRTE XP", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            catch(Exception ex)
            {
                MessageBoxResult messageBoxResult = MessageBox
                        .Show("Erro no método de ActionManager%deserializeFile", "FMRTE XP", MessageBoxButton.OK, MessageBoxImage.Error);

                LogHelper.Logger.Error(ex);

                return false;
            }
        }

        /// <summary>
        /// Verifica se uma action está ativa pelo nome da action
        /// </summary>
        /// <param name="actionName"></param>
        /// <returns></returns>
        public static bool isActionActive(string actionName)
        {
            // This returns true if any entry with the name is active, while activeAction and
            // deactiveAction change only the first match.
            foreach (var actionPath in ActionManager.actions)
            {
                if (actionPath.Value.Command.Equals(actionName, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (actionPath.Value.Registered) return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Adiciona um número gerado à lista de números disponíveis para exclusão
        /// </summary>
        /// <param name="number"></param>
        public static void addGeneratedNumberAvailable(string number)
        {
            // This upper-cases the number like saveActionManagerExporter, but adds it without a
            // Contains check.
            generatedNumbersAvailable.Add(number.ToUpper());
        }

        /// <summary>
        /// Obtém os números gerados disponíveis para exclusão
        /// </summary>
        /// <returns></returns>
        public static List<string> getGeneratedNumbersAvailable()
        {
            // This returns the stored list itself, so a caller's changes alter the registry's
            // list.
            return generatedNumbersAvailable;
        }

        /// <summary>
        /// Método que percorre por todos os diretórios e arquivos de um determinado caminho procurando pelo ActionManger no formato xml
        /// desserializando ele e adicionando na hashtable
        /// </summary>
        /// <param name="path"></param>
        public static void loadAllPresets(string path)
        {
            try
            {
                // A three-letter pattern such as "*.xml" also matches longer extensions that start
                // with "xml". Subdirectories are handled by the recursion below.
                String[] files = Directory.GetFiles(path, @"*.xml");
                foreach (string file in files)
                {
                    // The result is not used. A file that fails shows its own message box and the
                    // scan continues with the next file.
                    var result = deserializeFile(file);
                }

                // Any exception at this level, such as an unreadable directory, is swallowed
                // below. The parent call's loop still goes on to its next subdirectory.
                string[] subdirectoryEntries = Directory.GetDirectories(path);
                foreach (string subdirectory in subdirectoryEntries)
                    ActionManager.loadAllPresets(subdirectory);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Writes the action registered under the name to the file it is registered with, creating
        /// the folder when it is missing.
        /// </summary>
        public static void saveActionXMLFile(string actionName)
        {
            KeyValuePair<string, ActionManagerExporter> action = getKeyPairValueByActionName(actionName);
            writeActionXMLFile(action.Key, action.Value);
        }

        /// <summary>
        /// Writes the action registered under the name into the given folder, under the file name it
        /// is registered with.
        /// </summary>
        public static void saveActionXMLFile(string path, string actionName)
        {
            KeyValuePair<string, ActionManagerExporter> action = getKeyPairValueByActionName(actionName);
            writeActionXMLFile(Path.Combine(path, Path.GetFileName(action.Key)), action.Value);
        }

        private static void writeActionXMLFile(string filePath, ActionManagerExporter actionManager)
        {
            string directory = Path.GetDirectoryName(filePath);
            if (directory.Length > 0)
                Directory.CreateDirectory(directory);

            XmlSerializer serializer = new XmlSerializer(typeof(ActionManagerExporter));
            using (TextWriter writer = new StreamWriter(filePath))
                serializer.Serialize(writer, actionManager);
        }

        /// <summary>
        /// True when an action with the name is loaded, whether or not it is active.
        /// </summary>
        public static bool IsRegistered(string actionName)
        {
            return getActionExporterByName(actionName) != null;
        }

        /// <summary>
        /// The name of the loaded preset with that name; empty when none is loaded.
        /// </summary>
        public static string SearchAction(string actionName)
        {
            ActionManagerExporter preset = getActionExporterByName(actionName);
            return preset == null ? string.Empty : preset.Command;
        }

        /// <summary>
        /// The loaded presets' categories and those stored since, in capitals, each once.
        /// </summary>
        public static List<string> GetAllActionCategories()
        {
            return actions.Values.Select(a => a.Category).Union(storedCategories).ToList();
        }

        public static void StoreActionCategory(string category)
        {
            if (!storedCategories.Contains(category.ToUpper()))
                storedCategories.Add(category.ToUpper());
        }

        /// <summary>
        /// The names of the active actions, grouped by category.
        /// </summary>
        public static Dictionary<string, List<string>> listRegisteredCommandsWithCategory()
        {
            return listRegisteredCommands(actionManager => true);
        }

        /// <summary>
        /// The names of the active actions that hold an action for the destination, grouped by
        /// category.
        /// </summary>
        public static Dictionary<string, List<string>> listRegisteredCommandsWithCategory(DestinationType destinationType)
        {
            return listRegisteredCommands(actionManager => actionManager.Actions.Actions.Exists(act => act.Destination == destinationType));
        }

        private static Dictionary<string, List<string>> listRegisteredCommands(Predicate<ActionManagerExporter> match)
        {
            Dictionary<string, List<string>> commands = new Dictionary<string, List<string>>();
            foreach (ActionManagerExporter actionManager in actions.Values.Where(a => a.Registered && match(a)))
            {
                if (!commands.ContainsKey(actionManager.Category))
                    commands.Add(actionManager.Category, new List<string>());
                commands[actionManager.Category].Add(actionManager.Command);
            }
            return commands;
        }

        /// <summary>
        /// Runs the actions of the named action on the object at the address, which is of the given
        /// destination type. Actions meant for another kind of object are skipped.
        /// </summary>
        public static string ApplyTo(string actionName, int memoryAddress, DestinationType destinationType)
        {
            ActionList actionList = getActionByName(actionName);
            bool executed = false;
            if (actionList != null)
                foreach (FMAction act in actionList.Actions)
                    executed |= act.executeActionByMemoryAddress((UInt32)memoryAddress, destinationType);

            return (executed ? ActionResult.ActionExecuted : ActionResult.ActionNotExecuted).ToString();
        }

        /// <summary>
        /// Runs the actions of the named action on the destinations they name.
        /// </summary>
        public static void doActions(string actionName)
        {
            ActionList actionList = getActionByName(actionName);
            if (actionList != null)
                foreach (FMAction act in actionList.Actions)
                    act.executeAction();
        }
    }
}

/*
 * Builds and inspects pack components that wrap a message value in a public field named msg.
 * CreateScript fills a C# template with the message type's names and writes it to a definitions
 * folder under the Unity data path. DefineRuntimePack instead emits an equivalent MonoBehaviour
 * subclass in memory. IsValid, GetPackedMessageData and SetPackedMessageData find that msg field
 * by reflection on any Unity object, so they work with both generated scripts and emitted types.
 */
using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using JetBrains.Annotations;

namespace Sellaro.Messages
{
    public class MessageReflection : MonoBehaviour
    {
        /// <summary>
        /// The template, the emitted field and the reflection lookups all use this name, so
        /// changing it in only one of those places breaks the others.
        /// </summary>
        private const string _FieldName = "msg";
        
        #region CS Definition
        
        /// <summary>
        /// CreateScript replaces the MSG_NAME and MSG_TYPE placeholders; the generated Signal
        /// passes msg to the IMessageSender Signal call.
        /// </summary>
        private const string _Class = @"
namespace Sellaro.Messages.Definitions
{
    using UnityEngine;

    [System.Serializable] public class MSG_NAME : MonoBehaviour, IMessageSender
    {
        public MSG_TYPE msg;

        public void Signal()
        {
            this.Signal(msg);
        }
    }
}";
        #endregion
        
        [PublicAPI]
        public static Type DefineRuntimePack(Type message)
        {
            // Each call defines a new dynamic assembly and type; nothing is cached here.
            return DefineType(message);
        }

        [PublicAPI]
        public static bool ScritpExists(Type message)
        {
            // Checks the same path that CreateScript writes to, so it tells whether that script
            // has already been generated.
            return File.Exists(_DefinitionsPath + message.Name + ".cs");
        }

        [PublicAPI]
        public static void CreateScript(Type message)
        {
            string scriptName = _DefinitionsPath + message.Name + ".cs";
            
            // An existing script is never overwritten, so template changes do not reach files
            // generated earlier.
            if (File.Exists(scriptName))
                return;

            string classText = _Class;
            
            //Proper serializable name for nested classes
            classText = classText.Replace("MSG_TYPE", message.FullName.Replace('+', '.'));
            classText = classText.Replace("MSG_NAME", message.Name.Replace('+', '.'));
            
            string scriptFolder = Path.GetDirectoryName(scriptName);
            if (!Directory.Exists(scriptFolder))
                Directory.CreateDirectory(scriptFolder);

            File.WriteAllText(scriptName, classText);
        }
        
        [PublicAPI]
        public static bool IsValid(UnityEngine.Object pack)
        {
            // A null pack counts as valid, so an empty slot passes; only a non-null object that
            // lacks a public instance msg field fails.
            if (pack == null)
                return true;
            
            FieldInfo field = pack.GetType().GetField(_FieldName, BindingFlags.Instance | BindingFlags.Public);
            
            return field != null;
        }
        
        [PublicAPI]
        public static object GetPackedMessageData(UnityEngine.Object pack)
        {
            FieldInfo field = pack.GetType().GetField(_FieldName, BindingFlags.Instance | BindingFlags.Public);

            if (field == null)
            {
                Debug.LogError("Cannot get field from the packed data");
                return null;
            }
            
            // Value-type messages come back boxed; reference-type messages come back as the stored
            // instance.
            return field.GetValue(pack);
        }
        
        [PublicAPI]
        public static void SetPackedMessageData(UnityEngine.Object pack, object data)
        {
            FieldInfo field = pack.GetType().GetField(_FieldName, BindingFlags.Instance | BindingFlags.Public);

            if (field == null)
            {
                Debug.LogError("Cannot set field from the packed data");
                return;
            }

            field.SetValue(pack, data);
        }

        private static string _DefinitionsPath
        {
            get
            {
                string[] directories = Directory.GetDirectories(Application.dataPath, "Sellaro.Messages.Definitions", SearchOption.AllDirectories);

                // Uses the found folder only when exactly one match exists under the data path.
                // With no match or several, it falls back to Sellaro.Messages.Definitions at the
                // data path root. The recursive search runs again on every access.
                return directories.Length == 1 ? $"{directories[0]}{Path.DirectorySeparatorChar}" :  $"{Application.dataPath}{Path.DirectorySeparatorChar}Sellaro.Messages.Definitions{Path.DirectorySeparatorChar}";
            }
        }
        
        private static Type DefineType(Type message)
        {
            if (message == null)
            {
                Debug.LogError("Trying to define assembly for null type");
                return null;
            }
            
            string name = GetFullName(message);
            
            string dllFolder = _DefinitionsPath;
            string dllFullName = name + ".dll";

            if (!Directory.Exists(dllFolder))
                Directory.CreateDirectory(dllFolder);

            // Run access lets the emitted assembly be executed in memory.
            const AssemblyBuilderAccess assemblyBuilderAccess = AssemblyBuilderAccess.Run;
            
            AssemblyName asmName = new AssemblyName
            {
                Name = name
            };

            AssemblyBuilder ab = AppDomain.CurrentDomain.DefineDynamicAssembly(asmName, assemblyBuilderAccess, dllFolder);
            ModuleBuilder ob = ab.DefineDynamicModule(dllFullName, dllFullName);
            // The emitted type derives from MonoBehaviour, so it can be added as a component just
            // like the script version.
            TypeBuilder tb = ob.DefineType(name, TypeAttributes.Public | TypeAttributes.Class | TypeAttributes.BeforeFieldInit, typeof(MonoBehaviour));

            tb.DefineField(_FieldName, message, FieldAttributes.Public);
            
            return tb.CreateType();
        }

        private static string GetFullName(Type message)
        {
            // Uses the short type name, so two message types with the same name in different
            // namespaces get the same assembly, type and file names.
            return message.Name;
        }
    }
}

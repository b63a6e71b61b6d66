using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part. It builds the scene, runs the player loop, and reads one
/// command a line from standard input as the player's taps and the engine's events:
///   Type.Method [arg]   a UI event: the public method on the first found Type, or a static one;
///                       a method returning IEnumerator runs as a coroutine on its component
///   Type.member [value] prints a field or property, or sets it, as the inspector does
///   wait S              plays frames for S seconds
///   enter Name          the player walks into the object Name
///   pref Key value      a saved value, as on the device
///   # ...               a comment
/// Every change the engine stand-in reports is printed with the real time it happened at.
/// </summary>
public static class Program
{
    const BindingFlags Members = BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance;
    static bool building;

    public static void Main()
    {
        Engine.Reported += line =>
        {
            if (!building)
            {
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0:0.00}] {1}", Time.unscaledTime, line));
            }
        };
        Engine.SceneLoader = name => Load();
        Load();
        Engine.Step(Engine.FrameTime);
        string command;
        while ((command = Console.ReadLine()) != null)
        {
            try
            {
                Run(command.Trim());
            }
            catch (Exception e)
            {
                Console.WriteLine("? " + (e.InnerException ?? e).Message);
            }
        }
    }

    static void Load()
    {
        building = true;
        Scene.Build();
        building = false;
    }

    static void Run(string command)
    {
        if (command == "" || command.StartsWith("#"))
        {
            return;
        }
        string[] words = command.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "wait":
                Engine.Play(float.Parse(arg, CultureInfo.InvariantCulture));
                return;
            case "enter":
                Enter(arg);
                return;
            case "pref":
                string[] pref = arg.Split(' ');
                PlayerPrefs.SetInt(pref[0], int.Parse(pref[1], CultureInfo.InvariantCulture));
                return;
        }
        string[] parts = words[0].Split('.');
        if (parts.Length != 2)
        {
            throw new ArgumentException("not a command: " + command);
        }
        Type type = typeof(Hudscript).Assembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes())
            .FirstOrDefault(t => t.IsPublic && t.Name == parts[0]) ?? throw new ArgumentException("no type " + parts[0]);
        MemberInfo member = type.GetMember(parts[1], Members).FirstOrDefault() ?? throw new ArgumentException(type.Name + " has no public " + parts[1]);
        bool isStatic = member is MethodInfo m0 ? m0.IsStatic : member is FieldInfo f0 ? f0.IsStatic : ((PropertyInfo)member).GetMethod.IsStatic;
        object target = isStatic ? null : Target(type);
        switch (member)
        {
            case MethodInfo method:
                object[] args = method.GetParameters().Select(p => Parse(arg, p.ParameterType)).ToArray();
                object result = method.Invoke(target, args);
                if (result is IEnumerator routine)
                {
                    ((MonoBehaviour)target).StartCoroutine(routine);
                }
                else if (method.ReturnType != typeof(void))
                {
                    Console.WriteLine(words[0] + " = " + Show(result));
                }
                break;
            case FieldInfo field when arg != null:
                field.SetValue(target, Parse(arg, field.FieldType));
                break;
            case FieldInfo field:
                Console.WriteLine(words[0] + " = " + Show(field.GetValue(target)));
                break;
            case PropertyInfo property when arg != null:
                property.SetValue(target, Parse(arg, property.PropertyType));
                break;
            case PropertyInfo property:
                Console.WriteLine(words[0] + " = " + Show(property.GetValue(target)));
                break;
            default:
                throw new ArgumentException(words[0] + " is neither a method, a field nor a property");
        }
    }

    // The first found component of the type, or the type's Instance.
    static object Target(Type type)
    {
        if (typeof(Component).IsAssignableFrom(type))
        {
            object found = typeof(UnityEngine.Object).GetMethod("FindObjectOfType").MakeGenericMethod(type).Invoke(null, null);
            return found ?? throw new ArgumentException("no active " + type.Name + " in the scene");
        }
        return type.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static)?.GetValue(null)
            ?? throw new ArgumentException(type.Name + " has no Instance");
    }

    static object Parse(string text, Type type)
    {
        if (text == null)
        {
            throw new ArgumentException("a value of type " + type.Name + " is needed");
        }
        return type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    static string Show(object value)
    {
        if (value is IEnumerable items && !(value is string))
        {
            return "[" + string.Join(", ", items.Cast<object>().Select(Show)) + "]";
        }
        if (value != null && value.GetType().IsClass && value.GetType().IsDefined(typeof(SerializableAttribute), false) && !(value is string))
        {
            // A serializable holder, such as an achievement: its fields, as the inspector shows them.
            return "{ " + string.Join(", ", value.GetType().GetFields().Select(f => f.Name + " = " + Show(f.GetValue(value)))) + " }";
        }
        return value == null || value is UnityEngine.Object o && o == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    static void Enter(string name)
    {
        GameObject entered = GameObject.Find(name ?? "") ?? throw new ArgumentException("no active object " + name);
        Collider player = GameObject.FindGameObjectWithTag("Player").GetComponent<Collider>();
        foreach (MonoBehaviour behaviour in entered.GetComponents<MonoBehaviour>())
        {
            behaviour.GetType().GetMethod("OnTriggerEnter", Members | BindingFlags.NonPublic)?.Invoke(behaviour, new object[] { player });
        }
    }
}

// Stand-in for the Opc.Ua types of the OPC UA client library that no registry serves (see
// README.md): only the members that src/ uses, carried over the line protocol of
// stubs/PlcStandIn. Opc.Ua.Client and Opc.Ua.Configuration are named by src/Form1.Task.cs only.
using System;
using System.Globalization;

namespace Opc.Ua
{
    public enum BuiltInType { Null, Boolean, Int16, Int32, Float }

    public enum NodeClass { Object, Variable }

    public class NodeId
    {
        private readonly string text;

        public NodeId(string text)
        {
            this.text = text;
        }

        public override string ToString() => text;
    }

    public class QualifiedName
    {
        public string Name { get; set; }

        public override string ToString() => Name;
    }

    public class LocalizedText
    {
        public string Text { get; set; }

        public override string ToString() => Text;
    }

    public class ReferenceDescription
    {
        public NodeId NodeId { get; set; }
        public NodeClass NodeClass { get; set; }
        public QualifiedName BrowseName { get; set; }
        public LocalizedText DisplayName { get; set; }
    }

    public struct StatusCode
    {
        private readonly string name;

        public StatusCode(string name)
        {
            this.name = name;
        }

        public override string ToString() => name;
    }

    public class TypeInfo
    {
        private static readonly Type[] ClrTypes = { null, typeof(bool), typeof(short), typeof(int), typeof(float) };

        public TypeInfo(BuiltInType builtInType)
        {
            BuiltInType = builtInType;
        }

        public BuiltInType BuiltInType { get; }

        /// <summary>The built-in type of a CLR value; Null for a type that none of them holds.</summary>
        public static BuiltInType GetBuiltInType(object value) => (BuiltInType)Math.Max(0, Array.IndexOf(ClrTypes, value?.GetType()));

        public static object Parse(BuiltInType type, string text) => Convert.ChangeType(text, ClrTypes[(int)type], CultureInfo.InvariantCulture);

        public static string Format(object value) => Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    public class Variant
    {
        public Variant(object value, TypeInfo typeInfo)
        {
            Value = value;
            TypeInfo = typeInfo;
        }

        public object Value { get; }
        public TypeInfo TypeInfo { get; }
    }

    public class DataValue
    {
        public DataValue(StatusCode statusCode, Variant wrappedValue)
        {
            StatusCode = statusCode;
            WrappedValue = wrappedValue;
        }

        public StatusCode StatusCode { get; }
        public Variant WrappedValue { get; }
        public object Value => WrappedValue.Value;
    }
}

namespace Opc.Ua.Client
{
    internal static class NamespaceMarker { }
}

namespace Opc.Ua.Configuration
{
    internal static class NamespaceMarker { }
}

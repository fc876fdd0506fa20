// Stand-in for Microsoft.Owin.PathString and Microsoft.Owin.QueryString (Katana), which NuGet does not serve here.
using System;

namespace Microsoft.Owin
{
    /// <summary>A request path such as "/token" (starts with '/'); compared case-insensitively.</summary>
    public struct PathString : IEquatable<PathString>
    {
        public PathString(string value)
        {
            if (!string.IsNullOrEmpty(value) && value[0] != '/')
                throw new ArgumentException("A path must start with '/'.", nameof(value));
            Value = value;
        }

        public string Value { get; }

        public bool HasValue => !string.IsNullOrEmpty(Value);

        public bool Equals(PathString other) =>
            string.Equals(Value ?? "", other.Value ?? "", StringComparison.OrdinalIgnoreCase);

        public override bool Equals(object obj) => obj is PathString other && Equals(other);

        public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(Value ?? "");

        public static bool operator ==(PathString a, PathString b) => a.Equals(b);

        public static bool operator !=(PathString a, PathString b) => !a.Equals(b);

        public override string ToString() => Value ?? "";
    }

    /// <summary>The request's query string as sent, without the leading '?' ("" when there is none).</summary>
    public struct QueryString
    {
        public QueryString(string value)
        {
            Value = value;
        }

        public string Value { get; }

        public bool HasValue => !string.IsNullOrEmpty(Value);

        public override string ToString() => HasValue ? "?" + Value : "";
    }
}

using System.Reflection;

/// <summary>The tests' reach into a program's own objects: what their windows hold.</summary>
static class Members
{
    /// <summary>The value of the object's instance field of that name, declared by its type or a base type.</summary>
    public static object Field(object o, string name)
    {
        for (var t = o.GetType(); ; t = t.BaseType)
        {
            var field = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            if (field != null) return field.GetValue(o);
        }
    }
}

// Stand-in for the J# runtime (vjscor), written for this project.
namespace com.ms.vjsharp.cor
{
    /// <summary>Marker the J# compiler puts on @dll.import methods: "Function&lt;PInvokeHelper&gt;Library".</summary>
    [System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public sealed class PInvokeHelperNameAttribute : System.Attribute
    {
        private readonly string name;
        public PInvokeHelperNameAttribute(string name) { this.name = name; }
        public string Name { get { return name; } }
    }
}

// Stand-in for the J# runtime (vjscor), written for this project.
namespace com.ms.vjsharp.cor
{
    /// <summary>Marker the J# compiler puts on classes that support Java clone().</summary>
    [System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public sealed class JavaCloneSupportAttribute : System.Attribute
    {
        public JavaCloneSupportAttribute() { }
    }
}

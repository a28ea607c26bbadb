// Stands in for Java.Interop.JniType: a Java class, named only, as no Java VM holds it.
namespace Java.Interop
{
    public class JniType
    {
        public JniType(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public JniObjectReference PeerReference => default(JniObjectReference);
    }
}

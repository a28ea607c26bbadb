// Stands in for Java.Interop.JniPeerMembers.JniStaticMethods: static calls into Java, which return
// nothing here as there is no Java VM.
namespace Java.Interop
{
    public unsafe class JniStaticMethods
    {
        public void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters)
        {
        }

        public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => default(JniObjectReference);

        public bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters) => false;

        public int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters) => 0;
    }
}

// Stands in for Java.Interop.JniPeerMembers.JniStaticFields: static Java fields, which read as nothing
// here as there is no Java VM; writes are dropped.
namespace Java.Interop
{
    public class JniStaticFields
    {
        public JniObjectReference GetObjectValue(string encodedMember) => default(JniObjectReference);

        public bool GetBooleanValue(string encodedMember) => false;

        public void SetValue(string encodedMember, bool value)
        {
        }

        public void SetValue(string encodedMember, JniObjectReference value)
        {
        }
    }
}

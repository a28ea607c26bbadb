// Stands in for Java.Interop.IJavaPeerable: a managed object that stands for a Java one.
namespace Java.Interop
{
    public interface IJavaPeerable
    {
        JniObjectReference PeerReference { get; }

        JniPeerMembers JniPeerMembers { get; }
    }
}

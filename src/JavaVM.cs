/// <summary>
/// Declares static entry points into a native library named jni: destroying the Java VM, attaching
/// the calling thread normally or as a daemon, detaching it, and getting an environment for a given
/// version. Each call takes at most one int argument and returns an int, which callers must
/// interpret themselves.
/// </summary>
public class JavaVM
{
  [System.Runtime.InteropServices.DllImport("jni", EntryPoint="DestroyJavaVM")]
  public static extern int DestroyJavaVM();
  [System.Runtime.InteropServices.DllImport("jni", EntryPoint="AttachCurrentThread")]
  public static extern int AttachCurrentThread();
  [System.Runtime.InteropServices.DllImport("jni", EntryPoint="DetachCurrentThread")]
  public static extern int DetachCurrentThread();
  [System.Runtime.InteropServices.DllImport("jni", EntryPoint="GetEnv")]
  public static extern int GetEnv(int version);
  [System.Runtime.InteropServices.DllImport("jni", EntryPoint="AttachCurrentThreadAsDaemon")]
  public static extern int AttachCurrentThreadAsDaemon();
}

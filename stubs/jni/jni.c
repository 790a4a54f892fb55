/* JNI stand-in: the Java VM entry points the plug-in class JavaVM binds to; keeps whether the calling thread is attached. */
static __thread int attached;

int DestroyJavaVM(void) { return 0; }
int AttachCurrentThread(void) { attached = 1; return 0; }
int AttachCurrentThreadAsDaemon(void) { attached = 1; return 0; }
int DetachCurrentThread(void) { attached = 0; return 0; }
int GetEnv(int version) { (void)version; return attached ? 0 : -2; }

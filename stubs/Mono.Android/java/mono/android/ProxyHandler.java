// Stand-in for Mono.Android's Java-callable wrappers: a Java interface implemented by a C# object is a Proxy whose calls go to C#.
package mono.android;

import java.lang.reflect.InvocationHandler;
import java.lang.reflect.Method;
import java.lang.reflect.Proxy;

public final class ProxyHandler implements InvocationHandler {
    private final long peer;

    private ProxyHandler(long peer) {
        this.peer = peer;
    }

    public static Object create(long peer, Class<?>[] interfaces) {
        return Proxy.newProxyInstance(ProxyHandler.class.getClassLoader(), interfaces, new ProxyHandler(peer));
    }

    @Override
    public Object invoke(Object proxy, Method method, Object[] args) {
        if (method.getDeclaringClass() == Object.class) {
            switch (method.getName()) {
                case "equals": return proxy == args[0];
                case "hashCode": return System.identityHashCode(proxy);
                default: return "C# peer " + peer;
            }
        }
        return invoke(peer, method.getName(), args == null ? new Object[0] : args);
    }

    private static native Object invoke(long peer, String method, Object[] args);
}

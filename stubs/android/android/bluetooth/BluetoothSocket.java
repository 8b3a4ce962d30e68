// Stand-in for the Android framework and a phone's Bluetooth radio: an RFCOMM socket whose peer answers each write at once.
package android.bluetooth;

import java.io.*;
import java.util.*;

public final class BluetoothSocket implements Closeable {
    private final Radio radio;
    private final String address;
    private final ArrayDeque<Byte> received = new ArrayDeque<>();
    private Radio.Dev peer;
    private boolean connected;

    BluetoothSocket(Radio radio, String address) { this.radio = radio; this.address = address; }

    public synchronized void connect() throws IOException {
        peer = radio.on() ? radio.dev(address) : null;
        if (peer == null || peer.serial == null) throw new IOException("read failed, socket might closed or timeout, read ret: -1");
        connected = true;
    }

    public synchronized void close() { connected = false; notifyAll(); }
    public InputStream getInputStream() { return input; }
    public OutputStream getOutputStream() { return output; }

    private synchronized int take(byte[] b, int off, int len) throws IOException {
        while (received.isEmpty() && len > 0) {
            if (!connected) throw new IOException("bt socket closed, read return: -1");
            try { wait(); } catch (InterruptedException e) { throw new InterruptedIOException(); }
        }
        int n = 0;
        while (n < len && !received.isEmpty()) b[off + n++] = received.poll();
        return n;
    }

    private synchronized void send(byte[] b, int off, int len) throws IOException {
        if (!connected) throw new IOException("socket closed");
        for (byte x : peer.echo ? Arrays.copyOfRange(b, off, off + len) : peer.serial) received.add(x);
        notifyAll();
    }

    private synchronized int available() { return received.size(); }

    private final InputStream input = new InputStream() {
        @Override public int read() throws IOException { byte[] b = new byte[1]; take(b, 0, 1); return b[0] & 0xff; }
        @Override public int read(byte[] b, int off, int len) throws IOException { return take(b, off, len); }
        @Override public int available() { return BluetoothSocket.this.available(); }
    };

    private final OutputStream output = new OutputStream() {
        @Override public void write(int b) throws IOException { send(new byte[] {(byte) b}, 0, 1); }
        @Override public void write(byte[] b, int off, int len) throws IOException { send(b, off, len); }
    };
}

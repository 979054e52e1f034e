// Stand-in for Control Freak's CFInput (the on-screen touch controls): a button counts as down
// while the host holds it.
using System.Collections.Generic;

public static class CFInput {
    static readonly HashSet<string> held = new HashSet<string>();

    public static bool GetButton(string name) {
        return held.Contains(name);
    }

    // Host hook: presses or releases the named button.
    public static void Hold(string name, bool down) {
        if (down) {
            held.Add(name);
        } else {
            held.Remove(name);
        }
    }

    internal static void Reset() {
        held.Clear();
    }
}

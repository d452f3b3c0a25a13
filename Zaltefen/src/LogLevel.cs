/*
 * Severity levels numbered upward from E at zero to V at five.
 */
namespace Zaltefen {
    public enum LogLevel {
        E = 0,
        W = 1,
        I = 2,
        P = 3,
        D = 4,
        V = 5
    }
}

/*
 * Orders log levels as integers rising from SUPPRESS at 0 to ASSERT at 6.
 */
using UnityEngine;

public enum UpsightLogLevel {
    SUPPRESS = 0,
    VERBOSE,
    DEBUG,
    INFO,
    WARN,
    ERROR,
    ASSERT
}

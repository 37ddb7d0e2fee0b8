/*
 * A static logging front whose Log, LogError and LogException overloads take a message or
 * exception, plus an optional type name and save-to-disk flag. Every body is empty, so calls have
 * no effect.
 */
using System;
using LuaInterface;
namespace MobileGameDemo
{
    public static class MDebug
    {
        public static void Log(object msg)
        {
        }

        public static void Log(object msg, string typeName)
        {
        }

        public static void Log(object msg, bool saveToDisk)
        {
        }

        public static void Log(object msg, string typeName, bool saveToDisk)
        {
        }

        public static void LogError(object msg)
        {
        }

        public static void LogError(object msg, string typeName)
        {
        }

        public static void LogError(object msg, bool saveToDisk)
        {
        }

        public static void LogError(object msg, string typeName, bool saveToDisk)
        {
        }

        /// <summary>
        /// The exception passed in is neither recorded nor rethrown.
        /// </summary>
        public static void LogException(Exception e)
        {
        }

        public static void LogException(Exception e, string typeName)
        {
        }

        public static void LogException(Exception e, bool saveToDisk)
        {
        }

        public static void LogException(Exception e, string typeName, bool saveToDisk)
        {
        }
    }
}

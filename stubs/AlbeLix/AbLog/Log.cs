// Stand-in for the maker's AbLog logger (kept in the AlbeLix stand-in, whose application
// information it takes): writes through log4net to the given file.
using System;
using AbLog.Commons.Enumerations;
using AbLog.Commons.Interfaces;
using AlbeLix.Models;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;

namespace AbLog.Commons.Enumerations
{
    public enum AbLogLevel
    {
        Debug,
        Info,
        Warn,
        Error
    }
}

namespace AbLog.Commons.Interfaces
{
    public interface IAbLog
    {
        void Debug(string message, Exception exception = null);
        void Info(string message, Exception exception = null);
        void Warn(string message, Exception exception = null);
        void Error(string message, Exception exception = null);
        void Error(Exception exception);
    }
}

namespace AbLog
{
    public class Log : IAbLog
    {
        private readonly ILog _log;

        public Log(AppInformation appInformation, string version, AbLogLevel level, string path)
        {
            // One repository per log file, so several logs of one process stay apart.
            var repository = (Hierarchy)LogManager.CreateRepository(path);
            var layout = new PatternLayout("%date [%thread] %-5level - %message%newline%exception");
            layout.ActivateOptions();
            var appender = new FileAppender { File = path, AppendToFile = true, Layout = layout, LockingModel = new FileAppender.MinimalLock() };
            appender.ActivateOptions();
            repository.Root.AddAppender(appender);
            repository.Root.Level = level switch
            {
                AbLogLevel.Debug => Level.Debug,
                AbLogLevel.Info => Level.Info,
                AbLogLevel.Warn => Level.Warn,
                _ => Level.Error
            };
            repository.Configured = true;

            _log = LogManager.GetLogger(path, appInformation?.AppName ?? "Log");
            _log.Info($"{appInformation?.AppName} {version}");
        }

        public void Debug(string message, Exception exception = null) => _log.Debug(message, exception);

        public void Info(string message, Exception exception = null) => _log.Info(message, exception);

        public void Warn(string message, Exception exception = null) => _log.Warn(message, exception);

        public void Error(string message, Exception exception = null) => _log.Error(message, exception);

        public void Error(Exception exception) => _log.Error(exception?.Message, exception);
    }
}

using System;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces;
using Microsoft.Extensions.DependencyInjection;

namespace Welletec.Polynom.Web.Api.Worker
{
    public class Worker : IWorker
    {
        private readonly IJob _job;
        private Task<JobState> _runningTask;
        /// <summary>
        /// One source per worker, so once Cancel is called the job cannot be restarted with a live
        /// token.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource = new();

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="job">Задание.</param>
        public Worker(IJob job)
        {
            // A null job is rejected here, so later members can use _job without checks.
            _job = job ?? throw new ArgumentNullException(nameof(job));
        }

        /// <summary>
        /// Выполняет работа.
        /// </summary>
        public bool IsBusy => _job.IsBusy;

        /// <summary>
        /// Запускает задание.
        /// </summary>
        public JobState Start()
        {
            // Blocks the caller; Cancel from another thread can still stop it through the shared
            // token.
            return _job.Run(_cancellationTokenSource.Token);
        }

        /// <summary>
        /// Запускает задание асинхронно.
        /// </summary>
        public Task<JobState> StartAsync()
        {
            // The stored task is what Wait and Dispose wait on; calling StartAsync again replaces
            // it.
            _runningTask = _job.RunAsync(_cancellationTokenSource.Token);
            return _runningTask;
        }

        /// <summary>
        /// Запрашивает отмену выполнения задания.
        /// </summary>
        public void Cancel()
        {
            _cancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Ожидает окончания выполнения задания.
        /// </summary>
        /// <param name="cancellationToken">Токен отмены ожидания.</param>
        public void Wait(CancellationToken cancellationToken = default)
        {
            // Does nothing when only Start was called, since only StartAsync records a task to
            // wait on.
            _runningTask?.Wait(cancellationToken);
        }

        /// <summary>
        /// Освобождает ресурсы.
        /// </summary>
        public void Dispose()
        {
            try
            {
                Cancel();
                // Gives a running job up to five seconds to observe cancellation; any fault or
                // cancellation exception from the wait is swallowed so cleanup below still runs.
                _runningTask?.Wait(TimeSpan.FromSeconds(5));
            }
            catch (Exception) { }
            finally
            {
                // Runs even when the wait throws; the token source and the job are released
                // whether or not the job has finished.
                _cancellationTokenSource.Dispose();
                _job?.Dispose();
            }
        }
    }

    /// <summary>
    /// Методы расширения для работы с Worker.
    /// </summary>
    public static class WorkerExtensions
    {
        /// <summary>
        /// Добавляет обработчик заданий.
        /// </summary>
        /// <param name="services">Коллекция сервисов.</param>
        public static void AddWorker(this IServiceCollection services)
        {
            // One service instance for the whole application; each StartJob call builds its own
            // worker.
            services.AddSingleton<IWorkerService, WorkerService>();
        }
    }
}

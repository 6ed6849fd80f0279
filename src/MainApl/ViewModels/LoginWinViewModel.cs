/*
 * Connects the login window's bindings to a model obtained from ComFactory. The constructor hands
 * the model the view-bound page item, initializes it, sets the reactive scheduler, refreshes
 * resource strings, and then routes each of the four button commands to a model method. The view
 * model keeps no state of its own beyond these references.
 */
using itpak.Main_Module;
using itpak.Solronix;
using Prism.Mvvm;
using Reactive.Bindings;
using System;
using System.Collections.Concurrent;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Concurrency;

namespace MainApl.ViewModels
{
    public class LoginWinViewModel : BindableBase
    {
        private LoginWinModel m_model;

        public LoginPageItem PageItem { get; } = new LoginPageItem();
        public ReactiveCommand<string> BtnLoginCommand { get; set; } = new ReactiveCommand<string>();
        public ReactiveCommand<string> BtnStartCommand { get; set; } = new ReactiveCommand<string>();
        public ReactiveCommand<string> BtnSetUserCommand { get; set; } = new ReactiveCommand<string>();
        public ReactiveCommand<string> BtnCloseCommand { get; set; } = new ReactiveCommand<string>();

        public LoginWinViewModel()
        {
            m_model = ComFactory.LoginWinModel;

            // The model gets the same PageItem instance the view binds to, before Init and
            // UpdateViewResourceString run.
            m_model.PageItem = PageItem;
            m_model.Init();

            // This changes the process-wide default scheduler, so later ReactiveProperty
            // notifications are raised on the calling thread instead of being marshalled to a UI
            // context.
            ReactivePropertyScheduler.SetDefault(CurrentThreadScheduler.Instance);

            m_model.UpdateViewResourceString();

            // Each command passes its string parameter unchanged to the matching model method.
            BtnLoginCommand.Subscribe(x => m_model.LoginCommand(x));
            BtnStartCommand.Subscribe(x => m_model.StartCommand(x));
            BtnSetUserCommand.Subscribe(x => m_model.SetUserCommand(x));
            BtnCloseCommand.Subscribe(x => m_model.CloseCommand(x));

        }
    }
}

/*
 * Backs the registration form. The constructor wires the three commands and fills the town picker,
 * the bound properties collect the user's entries, and SignUp validates them locally before
 * handing them to the register service. Local and service failures both surface through SetError,
 * which writes ErrorLabel and raises HasError; DismissErrorCommand clears both. IsLoading stays
 * true from the start of SignUp until either validation fails or the register call returns. After
 * a successful registration the page service moves to LoadData; otherwise the user stays on the
 * form with the first error the service reported.
 */
namespace pelledor.mobile.ViewModels.Session
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using pelledor.mobile.Behaviors;
    using pelledor.mobile.Models;
    using pelledor.mobile.Services;
    using pelledor.mobile.Services.Authentication;
    using pelledor.mobile.Services.Credentials;
    using pelledor.mobile.Services.Interfaces;
    using pelledor.mobile.Views;

    public class SignUpViewModel : BaseViewModel
    {
        private readonly IPageService _pageService;
        private readonly IRegisterService _registerService;
        private readonly IAuthenticationService _authenticationService;

        /// <summary>
        /// The text fields start as empty strings rather than null, so on a fresh form SignUp can
        /// call Email.Trim() and run its empty checks without a null reference.
        /// </summary>
        private string _email = string.Empty;
        private string _firstName = string.Empty;
        private string _lastName = string.Empty;
        private string _phone = string.Empty;
        private string _password = string.Empty;
        private string _errorLabel = string.Empty;
        /// <summary>
        /// Null until the user picks a date. It is passed to Register as it stands, null included,
        /// because no check in SignUp requires it.
        /// </summary>
        private DateTime? _birthdate;
        private bool _hasError;
        private bool _isLoading;
        /// <summary>
        /// Must be true for SignUp to reach the register service. It is the last check, so its
        /// message is the one shown when several checks fail.
        /// </summary>
        private bool _userAgreedToTermsAndConditions;
        private bool _acceptNewsletter;
        /// <summary>
        /// Set by InitTowns to the first entry of Towns, the SelectTown prompt with Code 0. SignUp
        /// does not reject that prompt, so Register can receive it.
        /// </summary>
        private Town _selectedTown;
        private ObservableCollection<Town> _towns;

        /// <summary>
        /// Read into a local at the start of SignUp, so the value sent to Register is the one
        /// present when the user submitted.
        /// </summary>
        public bool AcceptNewsletter
        {
            get
            {
                return _acceptNewsletter;
            }
            set
            {
                SetValue(ref _acceptNewsletter, value, nameof(AcceptNewsletter));
            }
        }

        /// <summary>
        /// FirstName, LastName and Phone are free text that SignUp never checks; empty values reach
        /// Register as empty strings.
        /// </summary>
        public string FirstName
        {
            get
            {
                return _firstName;
            }
            set
            {
                SetValue(ref _firstName, value, nameof(FirstName));
            }
        }

        public string LastName
        {
            get
            {
                return _lastName;
            }
            set
            {
                SetValue(ref _lastName, value, nameof(LastName));
            }
        }

        public DateTime? Birthdate
        {
            get
            {
                return _birthdate;
            }
            set
            {
                SetValue(ref _birthdate, value, nameof(Birthdate));
            }
        }

        public string Phone
        {
            get
            {
                return _phone;
            }
            set
            {
                SetValue(ref _phone, value, nameof(Phone));
            }
        }

        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                SetValue(ref _email, value, nameof(Email));
            }
        }

        /// <summary>
        /// Sent untrimmed, unlike Email, so any spaces the user types are part of the password;
        /// SignUp rejects only an empty value.
        /// </summary>
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                SetValue(ref _password, value, nameof(Password));
            }
        }

        /// <summary>
        /// Holds one message at a time, and each SetError call replaces the previous one.
        /// </summary>
        public string ErrorLabel
        {
            get
            {
                return _errorLabel;
            }
            set
            {
                SetValue(ref _errorLabel, value, nameof(ErrorLabel));
            }
        }

        public bool HasError
        {
            get
            {
                return _hasError;
            }
            set
            {
                SetValue(ref _hasError, value, nameof(HasError));
            }
        }

        /// <summary>
        /// True while SignUp is validating or waiting on the register service.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                SetValue(ref _isLoading, value, nameof(IsLoading));
            }
        }

        public bool UserAgreedToTermsAndConditions
        {
            get
            {
                return _userAgreedToTermsAndConditions;
            }
            set
            {
                SetValue(ref _userAgreedToTermsAndConditions, value, nameof(UserAgreedToTermsAndConditions));
            }
        }

        public Town SelectedTown
        {
            get
            {
                return _selectedTown;
            }
            set
            {
                SetValue(ref _selectedTown, value, nameof(SelectedTown));
            }
        }

        /// <summary>
        /// Replaced once, in InitTowns, with a new collection in which each entry's index equals
        /// its Code.
        /// </summary>
        public ObservableCollection<Town> Towns
        {
            get
            {
                return _towns;
            }
            set
            {
                SetValue(ref _towns, value, nameof(Towns));
            }
        }

        /// <summary>
        /// These label properties read straight from the localized resources on every get and have
        /// no setter, so they never raise change notifications.
        /// </summary>
        public string SubTitle
        {
            get
            {
                return Resources.Strings.RegisterDescription;
            }
        }

        public string TermsAndConditions
        {
            get
            {
                return Resources.Strings.TermsAndConditions;
            }
        }

        public string AcceptNewsletterLabel
        {
            get
            {
                return Resources.Strings.AcceptNewsletter;
            }
        }

        public string BirthdateLabel
        {
            get
            {
                return Resources.Strings.BirthdateLabel;
            }
        }

        public string TownLabel
        {
            get
            {
                return Resources.Strings.TownLabel;
            }
        }

        public string RegisterSubmit
        {
            get
            {
                return Resources.Strings.RegisterSubmit;
            }
        }

        /// <summary>
        /// Assigned once, by SetCommand in the constructor, so they are already set when the
        /// constructor returns.
        /// </summary>
        public ICommand SignUpCommand { get; set; }

        public ICommand DismissErrorCommand { get; set; }

        public ICommand OpenTermsCommand { get; set; }

        /// <summary>
        /// Commands are created before InitTowns runs, and InitTowns sets both Towns and
        /// SelectedTown, so the picker has a list and a selection once construction ends.
        /// </summary>
        public SignUpViewModel(
            IPageService pageService,
            IRegisterService registerService,
            IAuthenticationService authenticationService)
        {
            _pageService = pageService;
            _registerService = registerService;
            _authenticationService = authenticationService;

            SetCommand();

            InitTowns();
        }

        private void SetCommand()
        {
            // Command takes an Action, so the async handlers are started inside async lambdas.
            SignUpCommand = new Command(async () => await SignUp());
            DismissErrorCommand = new Command(ClearError);
            OpenTermsCommand = new Command(async () => await OpenTerms());
        }

        /// <summary>
        /// Runs every local check first, and calls the register service only if none of them
        /// failed.
        /// </summary>
        private async Task SignUp()
        {
            IsLoading = true;
            // Clearing first makes HasError reflect this attempt only, so an error left from an
            // earlier try cannot trip the gate below.
            ClearError();

            // Leading and trailing spaces are removed before the checks, and this trimmed copy is
            // what Register receives; the Email property itself keeps what the user typed.
            var email = Email.Trim();
            var password = Password;
            var subscribeNews = AcceptNewsletter;

            // The checks do not stop at the first failure: each failing check calls SetError,
            // which overwrites ErrorLabel, so the last failing check decides the message. For
            // example, an empty email with the terms unaccepted shows the terms error, and
            // HasError is true in either case.
            if (string.IsNullOrEmpty(email))
            {
                SetError(Resources.Strings.Error_Email_Required);
            }
            else if (!EmailValidatorBehavior.IsValid(email))
            {
                // The format check runs only for a non-empty email, so an empty address produces
                // only the required message.
                SetError(Resources.Strings.Error_Invalid_Email);
            }
            if (string.IsNullOrEmpty(password))
            {
                SetError(Resources.Strings.Error_Password_Required);
            }
            if (!UserAgreedToTermsAndConditions)
            {
                SetError(Resources.Strings.Error_User_Must_Agree_To_Terms);
            }

            // The single gate for all four checks. Returning here also turns IsLoading off, so the
            // form can be used again.
            if (HasError)
            {
                IsLoading = false;
                return;
            }

            // Birthdate, SelectedTown and the name and phone fields are passed as entered, with no
            // local checks.
            var result = await _registerService.Register(email, password, FirstName, LastName, Birthdate, SelectedTown, Phone, subscribeNews);

            // Reset before the result is examined, so both branches below leave the form out of
            // its loading state.
            IsLoading = false;

            if (result.Success)
            {
                _pageService.SetPage<LoadData>(null);
            }
            else
            {
                // Only the first error the service reported is shown, even when it returned
                // several.
                SetError(result.GetFirstError());
            }
        }

        private void ClearError()
        {
            HasError = false;
            ErrorLabel = string.Empty;
        }

        /// <summary>
        /// ErrorLabel is written before HasError is raised, so anything reacting to HasError
        /// already finds the new message.
        /// </summary>
        private void SetError(string message)
        {
            ErrorLabel = message;
            HasError = true;
        }

        /// <summary>
        /// Opens the terms page in the platform browser at an address fixed in this method, not
        /// taken from the resources.
        /// </summary>
        private async Task OpenTerms()
        {
            await Browser.OpenAsync(new Uri("http://huntapp.example/politique"));
        }

        /// <summary>
        /// Builds the town picker from a fixed list of names. Each Code is the name's position in
        /// that list, counting from 0.
        /// </summary>
        private void InitTowns()
        {
            // The first entry is the localized SelectTown prompt, not a town, so it takes Code 0
            // and real towns start at 1. Inserting or removing a name shifts the Code of every
            // name after it.
            var towns = new List<string>
            {
                Resources.Strings.SelectTown,
                "Acton Vale",
                "Alma",
                "Amos",
                "Amqui",
                "Asbestos",
                "Baie-Comeau",
                "Baie-D'Urfé",
                "Baie-Saint-Paul",
                "Barkmere",
                "Beaconsfield",
                "Beauceville",
                "Beauharnois",
                "Beaupré",
                "Bécancour",
                "Bedford",
                "Belleterre",
                "Beloeil",
                "Berthierville",
                "Blainville",
                "Boisbriand",
                "Bois-des-Filion",
                "Bonaventure",
                "Boucherville",
                "Brome Lake",
                "Bromont",
                "Brossard",
                "Brownsburg-Chatham",
                "Candiac",
                "Cap-Chat",
                "Cap-Santé",
                "Carignan",
                "Carleton-sur-Mer",
                "Causapscal",
                "Chambly",
                "Chandler",
                "Chapais",
                "Charlemagne",
                "Châteauguay",
                "Château-Richer",
                "Chibougamau",
                "Clermont",
                "Coaticook",
                "Contrecoeur",
                "Cookshire-Eaton",
                "Côte Saint-Luc",
                "Coteau-du-Lac",
                "Cowansville",
                "Danville",
                "Daveluyville",
                "Dégelis",
                "Delson",
                "Desbiens",
                "Deux-Montagnes",
                "Disraeli",
                "Dolbeau-Mistassini",
                "Dollard-des-Ormeaux",
                "Donnacona",
                "Dorval",
                "Drummondville",
                "Dunham",
                "Duparquet",
                "East Angus",
                "Estérel",
                "Farnham",
                "Fermont",
                "Forestville",
                "Fossambault-sur-le-Lac",
                "Gaspé",
                "Gatineau",
                "Gracefield",
                "Granby",
                "Grande-Rivière",
                "Hampstead",
                "Hudson",
                "Huntingdon",
                "Joliette",
                "Kingsey Falls",
                "Kirkland",
                "La Malbaie",
                "La Pocatière",
                "La Prairie",
                "La Sarre",
                "La Tuque",
                "Lac-Delage",
                "Lachute",
                "Lac-Mégantic",
                "Lac-Saint-Joseph",
                "Lac-Sergent",
                "L'Ancienne-Lorette",
                "L'Assomption",
                "Laval",
                "Lavaltrie",
                "Lebel-sur-Quévillon",
                "L'Épiphanie",
                "Léry",
                "Lévis",
                "L'Île-Cadieux",
                "L'Île-Dorval",
                "L'Île-Perrot",
                "Longueuil",
                "Lorraine",
                "Louiseville",
                "Macamic",
                "Magog",
                "Malartic",
                "Maniwaki",
                "Marieville",
                "Mascouche",
                "Matagami",
                "Matane",
                "Mercier",
                "Métabetchouan–Lac-à-la-Croix",
                "Métis-sur-Mer",
                "Mirabel",
                "Mont-Joli",
                "Mont-Laurier",
                "Montmagny",
                "Montreal",
                "Montreal West",
                "Montréal-Est",
                "Mont-Saint-Hilaire",
                "Mont-Tremblant",
                "Mount Royal",
                "Murdochville",
                "Neuville",
                "New Richmond",
                "Nicolet",
                "Normandin",
                "Notre-Dame-de-l'Île-Perrot",
                "Notre-Dame-des-Prairies",
                "Otterburn Park",
                "Paspébiac",
                "Percé",
                "Pincourt",
                "Plessisville",
                "Pohénégamook",
                "Pointe-Claire",
                "Pont-Rouge",
                "Port-Cartier",
                "Portneuf",
                "Prévost",
                "Princeville",
                "Québec",
                "Repentigny",
                "Richelieu",
                "Richmond",
                "Rimouski",
                "Rivière-du-Loup",
                "Rivière-Rouge",
                "Roberval",
                "Rosemère",
                "Rouyn-Noranda",
                "Saguenay",
                "Saint-Augustin-de-Desmaures",
                "Saint-Basile",
                "Saint-Basile-le-Grand",
                "Saint-Bruno-de-Montarville",
                "Saint-Césaire",
                "Saint-Colomban",
                "Saint-Constant",
                "Sainte-Adèle",
                "Sainte-Agathe-des-Monts",
                "Sainte-Anne-de-Beaupré",
                "Sainte-Anne-de-Bellevue",
                "Sainte-Anne-des-Monts",
                "Sainte-Anne-des-Plaines",
                "Sainte-Catherine",
                "Sainte-Catherine-de-la-Jacques-Cartier",
                "Sainte-Julie",
                "Sainte-Marguerite-du-Lac-Masson",
                "Sainte-Marie",
                "Sainte-Marthe-sur-le-Lac",
                "Sainte-Thérèse",
                "Saint-Eustache",
                "Saint-Félicien",
                "Saint-Gabriel",
                "Saint-Georges",
                "Saint-Hyacinthe",
                "Saint-Jean-sur-Richelieu",
                "Saint-Jérôme",
                "Saint-Joseph-de-Beauce",
                "Saint-Joseph-de-Sorel",
                "Saint-Lambert",
                "Saint-Lazare",
                "Saint-Lin-Laurentides",
                "Saint-Marc-des-Carrières",
                "Saint-Ours",
                "Saint-Pamphile",
                "Saint-Pascal",
                "Saint-Pie",
                "Saint-Raymond",
                "Saint-Rémi",
                "Saint-Sauveur",
                "Saint-Tite",
                "Salaberry-de-Valleyfield",
                "Schefferville",
                "Scotstown",
                "Senneterre",
                "Sept-Îles",
                "Shawinigan",
                "Sherbrooke",
                "Sorel-Tracy",
                "Stanstead",
                "Sutton",
                "Témiscaming",
                "Témiscouata-sur-le-Lac",
                "Terrebonne",
                "Thetford Mines",
                "Thurso",
                "Trois-Pistoles",
                "Trois-Rivières",
                "Valcourt",
                "Val-d'Or",
                "Varennes",
                "Vaudreuil-Dorion",
                "Victoriaville",
                "Ville-Marie",
                "Warwick",
                "Waterloo",
                "Waterville",
                "Westmount",
                "Windsor"
            };

            Towns = new ObservableCollection<Town>();

            var code = 0;

            foreach (var town in towns)
            {
                // The post-increment stores the current value and then adds one: the prompt gets
                // 0, Acton Vale gets 1, Alma gets 2, and so on.
                Towns.Add(new Town { Code = code++, Name = town });
            }

            // Selects the prompt entry, so the picker starts with no real town chosen.
            SelectedTown = Towns.First();
        }
    }
}

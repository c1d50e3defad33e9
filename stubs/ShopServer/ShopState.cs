// Stand-in for the shop REST server's data and rules (the server the QualaLin shop app calls):
// the catalogue, store, users, sessions, addresses, orders, payments, promo codes, bonuses,
// notifications, stats and logs, kept in memory and seeded from seed.json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.Extensions.Logging;

namespace ShopServer
{
    #region Data shapes (named as the app's entities name them)

    /// <summary>Rules of this server that the app does not see.</summary>
    public class ServerOptions
    {
        public int PageSize { get; set; } = 4;
        /// <summary>"Code": registration waits for the 4-digit code; "AllowAnyone": no check.</summary>
        public string PhoneVerification { get; set; } = "Code";
        public int WelcomeBonus { get; set; }
        public int BonusAccrualPercent { get; set; }
        public int TokenLifetimeHours { get; set; } = 720;
        public int ResetTokenLifetimeMinutes { get; set; } = 60;
        public string LogSalt { get; set; } = "";
    }

    public class Seed
    {
        public ServerOptions Server { get; set; } = new ServerOptions();
        public JsonObject Store { get; set; }
        public List<StorePoint> StorePoints { get; set; } = new List<StorePoint>();
        public JsonObject Settings { get; set; }
        public JsonArray DeliveryTerms { get; set; }
        public Dictionary<string, string> Documents { get; set; } = new Dictionary<string, string>();
        public List<Category> Categories { get; set; } = new List<Category>();
        public List<Product> Products { get; set; } = new List<Product>();
        public List<Banner> Banners { get; set; } = new List<Banner>();
        public List<Promotion> Promotions { get; set; } = new List<Promotion>();
        public List<PromoCodeLine> PromoCodes { get; set; } = new List<PromoCodeLine>();
        public List<Notification> Notifications { get; set; } = new List<Notification>();
        public List<UserMessage> Messages { get; set; } = new List<UserMessage>();
        public List<User> Users { get; set; } = new List<User>();
        public List<Address> Addresses { get; set; } = new List<Address>();
    }

    public class StorePoint
    {
        public int Id { get; set; }
        public string StoreId { get; set; }
        public string Title { get; set; }
        public int CityId { get; set; }
        public string Address { get; set; }
        public double Lat { get; set; }
        public double Long { get; set; }
        public double DeliveryRadiusKm { get; set; }
    }

    public class Category
    {
        public string Id { get; set; }
        public string ParentId { get; set; }
        public string Name { get; set; }
        public string ImageURI { get; set; }
        public bool ContainsProducts { get; set; }
    }

    public class Product
    {
        public string Id { get; set; }
        public string CategoryId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public decimal Price { get; set; }
        public decimal Discount { get; set; }
        public double StockCount { get; set; }
        public bool IsAvailable { get; set; }
        public string ImageURI { get; set; }
        public bool IsByPiece { get; set; }
        public List<SpecificationCategory> Specifications { get; set; } = new List<SpecificationCategory>();
        public List<Characteristic> Characteristics { get; set; } = new List<Characteristic>();
        public List<Ingredient> Ingredients { get; set; } = new List<Ingredient>();
    }

    public class Characteristic
    {
        public string Name { get; set; }
        public decimal Price { get; set; }
    }

    public class Ingredient
    {
        public int Id { get; set; }
        public string ProductId { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public int Count { get; set; }
    }

    public class SpecificationCategory
    {
        public int Id { get; set; }
        public string ProductId { get; set; }
        public string Name { get; set; }
        public List<Specification> Details { get; set; } = new List<Specification>();
    }

    public class Specification
    {
        public int Id { get; set; }
        public int SpecificationCategoryId { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class Banner
    {
        public string Id { get; set; }
        public string StoreId { get; set; }
        public string ImageURI { get; set; }
        public byte LinkType { get; set; }
        public string LinkId { get; set; }
        public byte OrderIndex { get; set; }
    }

    public class Promotion
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ImageName { get; set; }
        public string ImageURI { get; set; }
        public string Text { get; set; }
        public DateTime DateOfCreation { get; set; }
        public DateTime DateOfExpiration { get; set; }
        public byte OrderIndex { get; set; }
        public List<string> ProductIds { get; set; } = new List<string>();
    }

    public class PromoCodeLine
    {
        public string PromoCode { get; set; }
        public byte Type { get; set; }
        public decimal Value { get; set; }
        public decimal Summa { get; set; }
        public string ProductId { get; set; }
        /// <summary>Null: every user's code.</summary>
        public string AppUserId { get; set; }
    }

    public class Notification
    {
        public int Id { get; set; }
        public string AppUserId { get; set; }
        public string StoreId { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public int NotifyLevel { get; set; }
        public DateTime Date { get; set; }
    }

    public class UserMessage
    {
        public string StoreId { get; set; }
        public string AppUserId { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
    }

    public class User
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Lastname { get; set; }
        public string Phonenumber { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public int Bonuses { get; set; }
        public int AddressId { get; set; }
        public int StorePointId { get; set; }
        public DateTime RegDate { get; set; }
        public string ExtraData { get; set; }
        public HashSet<int> ReadNotifications { get; set; } = new HashSet<int>();
    }

    public class Address
    {
        public int Id { get; set; }
        public string CustomerId { get; set; }
        public bool IsDefault { get; set; }
        public string AddressName { get; set; }
        public string District { get; set; }
        public string Street { get; set; }
        public string House { get; set; }
        public byte? BuildingNum { get; set; }
        public byte? Entrance { get; set; }
        public byte? EntranceCode { get; set; }
        public byte? Floor { get; set; }
        public short? Apartment { get; set; }
        public string FullAddress => $"{District}, {Street}, {House}";
    }

    public class Order
    {
        public string Id { get; set; }
        public int OrderNumber { get; set; }
        public string StoreId { get; set; }
        public string CustomerId { get; set; }
        public string DeviceId { get; set; }
        public string ShippingAddress { get; set; }
        public string Comments { get; set; }
        public decimal Summa { get; set; }
        public decimal DeliveryPrice { get; set; }
        public DateTime? OrderDate { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public int DeliveryType { get; set; }
        public int CountOfPersons { get; set; }
        public int StatusId { get; set; }
        public int PaymentTypeId { get; set; }
        public string CustomerName { get; set; }
        public string CustomerLastname { get; set; }
        public string Phonenumber { get; set; }
        public string City { get; set; }
        public string District { get; set; }
        public string Street { get; set; }
        public int PromocodeType { get; set; }
        public string PromoCode { get; set; }
        public int DiscountBonusses { get; set; }
        public int UserDiscountType { get; set; }
        public string House { get; set; }
        public int Entrance { get; set; }
        public int EntranceCode { get; set; }
        public int Floor { get; set; }
        public int Apartment { get; set; }
        public List<OrderDetail> Details { get; set; } = new List<OrderDetail>();
        public bool IsActive { get; set; }
        public int StoreBranchId { get; set; }
        public string StoreBranchAddress { get; set; }
    }

    public class OrderDetail
    {
        public int Id { get; set; }
        public string OrderId { get; set; }
        public string ItemId { get; set; }
        public string ItemName { get; set; }
        public decimal Count { get; set; }
        public decimal Price { get; set; }
        public decimal Discount { get; set; }
        public string CouponCode { get; set; }
        public string ImageURI { get; set; }
        public bool IsByPiece { get; set; }
        public double StockCount { get; set; }
        public List<Ingredient> Ingredients { get; set; } = new List<Ingredient>();
    }

    /// <summary>Body of POST token.</summary>
    public class LoginRequest
    {
        public string Login { get; set; }
        public string Password { get; set; }
        public string StoreId { get; set; }
    }

    /// <summary>Body of POST registration (the app's RegistrationViewModel).</summary>
    public class RegistrationRequest
    {
        public string Phonenumber { get; set; }
        public string Email { get; set; }
        public string Name { get; set; }
        public string Lastname { get; set; }
        public string Password { get; set; }
        public string PasswordRepeat { get; set; }
        public string Code { get; set; }
        public string StoreId { get; set; }
    }

    /// <summary>Body of POST api/AppUser (the fields of the app's AppUser this server keeps).</summary>
    public class UserForm
    {
        public string Name { get; set; }
        public string Lastname { get; set; }
        public string Phonenumber { get; set; }
        public string Email { get; set; }
        public int AddressId { get; set; }
        public int StorePointId { get; set; }
        public string ExtraData { get; set; }
    }

    public class PaymentRequest
    {
        public string StoreId { get; set; }
        public string AppUserId { get; set; }
        public string OrderId { get; set; }
        public decimal Amount { get; set; }
    }

    /// <summary>A payment opened by GeneratePaymentRequestToken and closed on the payment page.</summary>
    public class Payment
    {
        public string Token { get; set; }
        public string OrderId { get; set; }
        public decimal Amount { get; set; }
        public bool Done { get; set; }
    }

    /// <summary>What a route answers: turned into the app's OperationResult.</summary>
    public class Outcome
    {
        public bool IsSuccess { get; set; }
        public object Value { get; set; }
        public string Message { get; set; }
        public string AnyData { get; set; }

        public static Outcome Ok(object value, string anyData = null) => new Outcome { IsSuccess = true, Value = value, Message = "OK", AnyData = anyData };
        public static Outcome Fail(string message, object value = null) => new Outcome { IsSuccess = false, Value = value, Message = message };
    }

    #endregion

    /// <summary>
    /// The server's state. Every public member takes the one lock, so requests may come at once.
    /// </summary>
    public class ShopState
    {
        #region Fields and loading

        readonly object _gate = new object();
        readonly ILogger _log;
        readonly Dictionary<string, (string UserId, DateTime Expires)> _sessions = new Dictionary<string, (string, DateTime)>();
        readonly Dictionary<string, (string Code, DateTime Expires)> _phoneCodes = new Dictionary<string, (string, DateTime)>();
        readonly Dictionary<string, (string UserId, DateTime Expires)> _resets = new Dictionary<string, (string, DateTime)>();
        readonly Dictionary<string, Payment> _payments = new Dictionary<string, Payment>();
        int _nextOrderNumber = 1000, _nextLineId, _nextAddressId, _nextNotificationId;

        public Seed Data { get; }
        public List<Order> Orders { get; } = new List<Order>();
        public List<JsonObject> Visits { get; } = new List<JsonObject>();
        public List<JsonObject> Devices { get; } = new List<JsonObject>();
        public List<JsonObject> Logs { get; } = new List<JsonObject>();
        public string StoreId => (string)Data.Store["Id"];

        public ShopState(Seed data, ILogger log)
        {
            Data = data;
            _log = log;
            foreach (var u in Data.Users)
                u.Phonenumber = Digits(u.Phonenumber);
            foreach (var c in Data.Categories)
                c.ContainsProducts = Data.Products.Any(p => p.CategoryId == c.Id);
            foreach (var p in Data.Products)
            {
                p.Ingredients.ForEach(i => i.ProductId = p.Id);
                foreach (var s in p.Specifications)
                {
                    s.ProductId = p.Id;
                    s.Details.ForEach(d => d.SpecificationCategoryId = s.Id);
                }
            }
            foreach (var n in Data.Notifications)
            {
                n.Id = ++_nextNotificationId;
                n.StoreId = StoreId;
            }
            Data.Banners.ForEach(b => b.StoreId = StoreId);
            Data.Messages.ForEach(m => m.StoreId = StoreId);
            _nextAddressId = Data.Addresses.Select(a => a.Id).DefaultIfEmpty().Max();
        }

        /// <summary>Reads the seed file (JSON, property names as in seed.json).</summary>
        public static ShopState Load(string path, ILogger log)
        {
            var seed = JsonSerializer.Deserialize<Seed>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
            return new ShopState(seed, log);
        }

        static string Digits(string s) => new string((s ?? "").Where(char.IsDigit).ToArray());

        static string NewToken() => Convert.ToHexString(RandomNumberGenerator.GetBytes(32));

        bool SettingOn(string name) => Data.Settings[name]?.GetValue<bool>() ?? false;
        decimal SettingNumber(string name) => Data.Settings[name]?.GetValue<decimal>() ?? 0;

        #endregion

        #region Users and sessions

        public bool IsStore(string storeId) => string.Equals(storeId, StoreId, StringComparison.OrdinalIgnoreCase);

        /// <summary>The user whose unexpired session the token opens, or null.</summary>
        public User Authenticate(string token)
        {
            lock (_gate)
            {
                if (string.IsNullOrEmpty(token) || !_sessions.TryGetValue(token, out var s) || s.Expires < DateTime.UtcNow)
                    return null;
                return Data.Users.FirstOrDefault(u => u.Id == s.UserId);
            }
        }

        string OpenSession(User u)
        {
            var token = NewToken();
            _sessions[token] = (u.Id, DateTime.UtcNow.AddHours(Data.Server.TokenLifetimeHours));
            return token;
        }

        /// <summary>The user as the app's AppUser reads it.</summary>
        object UserView(User u, string token)
        {
            var address = Data.Addresses.FirstOrDefault(a => a.Id == u.AddressId && a.CustomerId == u.Id);
            var point = Data.StorePoints.FirstOrDefault(p => p.Id == u.StorePointId);
            return new
            {
                u.Id, u.Name, u.Lastname, u.Phonenumber, u.Email, u.AddressId,
                FullAddress = address?.FullAddress ?? "",
                u.StorePointId,
                StorePointName = point?.Address,
                u.RegDate,
                AccessToken = token,
                u.ExtraData
            };
        }

        public Outcome Login(LoginRequest r)
        {
            lock (_gate)
            {
                if (r == null || (r.StoreId != null && !IsStore(r.StoreId)))
                    return Outcome.Fail("Магазин не найден");
                var user = Data.Users.FirstOrDefault(u => u.Phonenumber == Digits(r.Login));
                if (user == null || user.Password != r.Password)
                    return Outcome.Fail("Введен неверный логин или пароль");
                return Outcome.Ok(UserView(user, OpenSession(user)));
            }
        }

        public Outcome GetUser(User u, string token)
        {
            lock (_gate)
                return Outcome.Ok(UserView(u, token));
        }

        /// <summary>
        /// "Calls" the number (this stand-in writes the call to its log): the last four digits of
        /// the calling number are the code, which the app compares with what the user types.
        /// </summary>
        public Outcome VerifyPhone(string phone)
        {
            lock (_gate)
            {
                phone = Digits(phone);
                if (phone.Length < 10)
                    return Outcome.Fail("Неверный номер телефона");
                if (Data.Users.Any(u => u.Phonenumber == phone))
                    return Outcome.Fail("Пользователь с таким номером уже зарегистрирован");
                if (string.Equals(Data.Server.PhoneVerification, "AllowAnyone", StringComparison.OrdinalIgnoreCase))
                    return Outcome.Ok("ALLOW_ANYONE");
                var code = RandomNumberGenerator.GetInt32(1000, 10000).ToString(CultureInfo.InvariantCulture);
                _phoneCodes[phone] = (code, DateTime.UtcNow.AddMinutes(10));
                _log.LogInformation("Call to +{Phone} from a number ending in {Code}", phone, code);
                return Outcome.Ok(code);
            }
        }

        public Outcome Register(RegistrationRequest r)
        {
            lock (_gate)
            {
                if (r == null || !IsStore(r.StoreId))
                    return Outcome.Fail("Магазин не найден");
                var phone = Digits(r.Phonenumber);
                if (phone.Length < 10)
                    return Outcome.Fail("Неверный номер телефона");
                if (Data.Users.Any(u => u.Phonenumber == phone))
                    return Outcome.Fail("Пользователь с таким номером уже зарегистрирован");
                if (string.IsNullOrEmpty(r.Password) || r.Password != r.PasswordRepeat)
                    return Outcome.Fail("Введенные пароли не совпадают");
                if (!string.Equals(Data.Server.PhoneVerification, "AllowAnyone", StringComparison.OrdinalIgnoreCase))
                {
                    if (!_phoneCodes.TryGetValue(phone, out var pending) || pending.Expires < DateTime.UtcNow || pending.Code != r.Code)
                        return Outcome.Fail("Номер телефона не подтверждён");
                    _phoneCodes.Remove(phone);
                }
                var user = new User
                {
                    Id = Guid.NewGuid().ToString(),
                    Name = r.Name,
                    Lastname = r.Lastname,
                    Phonenumber = phone,
                    Email = r.Email,
                    Password = r.Password,
                    Bonuses = Data.Server.WelcomeBonus,
                    RegDate = DateTime.Now
                };
                Data.Users.Add(user);
                return Outcome.Ok(user.Id);
            }
        }

        public Outcome SaveUser(User u, UserForm f)
        {
            lock (_gate)
            {
                if (f == null)
                    return Outcome.Fail("Нет данных");
                var phone = Digits(f.Phonenumber);
                if (phone.Length > 0 && phone != u.Phonenumber && Data.Users.Any(x => x.Phonenumber == phone))
                    return Outcome.Fail("Этот номер телефона уже используется");
                if (f.AddressId != 0 && !Data.Addresses.Any(a => a.Id == f.AddressId && a.CustomerId == u.Id))
                    return Outcome.Fail("Адрес не найден");
                if (f.StorePointId != 0 && !Data.StorePoints.Any(p => p.Id == f.StorePointId))
                    return Outcome.Fail("Магазин не найден");
                u.Name = f.Name;
                u.Lastname = f.Lastname;
                u.Email = f.Email;
                if (phone.Length > 0)
                    u.Phonenumber = phone;
                u.AddressId = f.AddressId;
                u.StorePointId = f.StorePointId;
                u.ExtraData = f.ExtraData;
                return Outcome.Ok(u.Id);
            }
        }

        /// <summary>
        /// Sends the code the app made to the user's e-mail (this stand-in writes the mail to its
        /// log) and opens a password reset: the app gets the address and the reset token.
        /// </summary>
        public Outcome SendVerificationCode(string phone, string code)
        {
            lock (_gate)
            {
                var user = Data.Users.FirstOrDefault(u => u.Phonenumber == Digits(phone));
                if (user == null)
                    return Outcome.Fail("Пользователь с таким номером не найден");
                if (string.IsNullOrEmpty(user.Email))
                    return Outcome.Fail("У пользователя не указан эл. адрес");
                var token = NewToken();
                _resets[token] = (user.Id, DateTime.UtcNow.AddMinutes(Data.Server.ResetTokenLifetimeMinutes));
                _log.LogInformation("Mail to {Email}: password reset code {Code}", user.Email, code);
                return Outcome.Ok(new { user.Email, Token = token });
            }
        }

        public Outcome ResetPassword(string token, string password)
        {
            lock (_gate)
            {
                if (!_resets.TryGetValue(token ?? "", out var reset) || reset.Expires < DateTime.UtcNow)
                    return Outcome.Fail("Срок действия кода истёк, запросите новый");
                var user = Data.Users.FirstOrDefault(u => u.Id == reset.UserId);
                if (user == null)
                    return Outcome.Fail("Пользователь не найден");
                if (string.IsNullOrEmpty(password))
                    return Outcome.Fail("Введите пароль");
                user.Password = password;
                _resets.Remove(token);
                return Outcome.Ok(user.Id);
            }
        }

        /// <summary>Removes the user, their addresses, messages and sessions; their orders stay.</summary>
        public Outcome DeleteAccount(User u)
        {
            lock (_gate)
            {
                Data.Users.Remove(u);
                Data.Addresses.RemoveAll(a => a.CustomerId == u.Id);
                Data.Messages.RemoveAll(m => m.AppUserId == u.Id);
                foreach (var t in _sessions.Where(s => s.Value.UserId == u.Id).Select(s => s.Key).ToList())
                    _sessions.Remove(t);
                return Outcome.Ok(u.Id);
            }
        }

        /// <summary>
        /// Valid token of this user: success. Expired token of this user: failure with a new token
        /// as the value. Any other token: failure with an empty value (the app then asks to log in).
        /// </summary>
        public Outcome VerifyToken(string token, string userId)
        {
            lock (_gate)
            {
                if (string.IsNullOrEmpty(token) || !_sessions.TryGetValue(token, out var s) || s.UserId != userId
                    || !Data.Users.Any(u => u.Id == userId))
                    return Outcome.Fail("Неверный токен", "");
                if (s.Expires >= DateTime.UtcNow)
                    return Outcome.Ok(token);
                _sessions.Remove(token);
                return Outcome.Fail("Токен обновлён", OpenSession(Data.Users.First(u => u.Id == userId)));
            }
        }

        /// <summary>Messages for everyone, and the user's own when one is logged in.</summary>
        public Outcome Messages(User u)
        {
            lock (_gate)
                return Outcome.Ok(Data.Messages.Where(m => m.AppUserId == null || m.AppUserId == u?.Id).ToList());
        }

        #endregion

        #region Addresses

        public Outcome Addresses(User u)
        {
            lock (_gate)
            {
                var list = Data.Addresses.Where(a => a.CustomerId == u.Id).ToList();
                list.ForEach(a => a.IsDefault = a.Id == u.AddressId);
                return Outcome.Ok(list);
            }
        }

        /// <summary>Adds (Id 0) or changes an address of the user; answers its id.</summary>
        public Outcome PutAddress(User u, Address a)
        {
            lock (_gate)
            {
                if (a == null || string.IsNullOrEmpty(a.AddressName) || string.IsNullOrEmpty(a.Street) || string.IsNullOrEmpty(a.House))
                    return Outcome.Fail("Адрес доставки указан неверно!");
                if (a.Id != 0)
                {
                    var old = Data.Addresses.FirstOrDefault(x => x.Id == a.Id && x.CustomerId == u.Id);
                    if (old == null)
                        return Outcome.Fail("Адрес не найден");
                    Data.Addresses.Remove(old);
                }
                else
                    a.Id = ++_nextAddressId;
                a.CustomerId = u.Id;
                Data.Addresses.Add(a);
                if (a.IsDefault || u.AddressId == 0)
                    u.AddressId = a.Id;
                return Outcome.Ok(a.Id);
            }
        }

        public Outcome DeleteAddress(User u, int id)
        {
            lock (_gate)
            {
                var a = Data.Addresses.FirstOrDefault(x => x.Id == id && x.CustomerId == u.Id);
                if (a == null)
                    return Outcome.Fail("Адрес не найден");
                Data.Addresses.Remove(a);
                if (u.AddressId == id)
                    u.AddressId = Data.Addresses.Where(x => x.CustomerId == u.Id).Select(x => x.Id).FirstOrDefault();
                return Outcome.Ok(id);
            }
        }

        #endregion

        #region Catalogue, store, banners, promotions

        public List<Banner> Banners() => Data.Banners.OrderBy(b => b.OrderIndex).ToList();

        public List<Category> Categories(string parentId)
        {
            parentId = string.IsNullOrEmpty(parentId) ? null : parentId;
            return Data.Categories.Where(c => c.ParentId == parentId).ToList();
        }

        public Category Category(string id) => Data.Categories.FirstOrDefault(c => c.Id == id);

        public Product Product(string id) => Data.Products.FirstOrDefault(p => p.Id == id);

        /// <summary>One page (from 0) of a category's products, and the count of pages.</summary>
        public (List<Product> Items, int Pages) ProductsPage(string categoryId, int page)
        {
            var all = Data.Products.Where(p => p.CategoryId == categoryId).ToList();
            var size = Math.Max(1, Data.Server.PageSize);
            var pages = (all.Count + size - 1) / size;
            return (all.Skip(Math.Max(0, page) * size).Take(size).ToList(), pages);
        }

        /// <summary>The child categories that hold products, each with its first page of products.</summary>
        public List<object> ProductsByParent(string parentId)
        {
            var result = new List<object>();
            foreach (var c in Categories(parentId).Where(c => c.ContainsProducts))
            {
                var (items, pages) = ProductsPage(c.Id, 0);
                result.Add(new { c.Id, c.Name, c.ImageURI, c.ContainsProducts, Products = items, PagesCount = pages, CurrentPage = 0 });
            }
            return result;
        }

        public List<object> Promotions()
        {
            return Data.Promotions.Where(p => p.DateOfExpiration >= DateTime.Now).OrderBy(p => p.OrderIndex)
                .Select(PromotionView).ToList();
        }

        public object PromotionView(Promotion p) => new
        {
            p.Id, p.Name, p.ImageName, p.ImageURI, p.Text, p.DateOfCreation, p.DateOfExpiration, p.OrderIndex,
            ProductList = p.ProductIds.Select(Product).Where(x => x != null).ToList()
        };

        public List<StorePoint> StorePoints(int cityId) => Data.StorePoints.Where(p => p.CityId == cityId).ToList();

        /// <summary>Whether the point lies within the branch's delivery radius (great-circle distance).</summary>
        public Outcome InDeliveryArea(int branchId, double lat, double lng)
        {
            var point = Data.StorePoints.FirstOrDefault(p => p.Id == branchId);
            if (point == null)
                return Outcome.Fail("Магазин не найден", false);
            double Rad(double d) => d * Math.PI / 180;
            var h = Math.Pow(Math.Sin(Rad(lat - point.Lat) / 2), 2)
                + Math.Cos(Rad(lat)) * Math.Cos(Rad(point.Lat)) * Math.Pow(Math.Sin(Rad(lng - point.Long) / 2), 2);
            var km = 2 * 6371.0 * Math.Asin(Math.Sqrt(h));
            return Outcome.Ok(km <= point.DeliveryRadiusKm);
        }

        #endregion

        #region Bonuses and promo codes

        IEnumerable<PromoCodeLine> PromoCodesOf(User u) => Data.PromoCodes.Where(p => p.AppUserId == null || p.AppUserId == u.Id);

        object PromoView(PromoCodeLine p) => new { p.PromoCode, p.Type, p.Value, p.Summa, p.ProductId };

        public Outcome BonusesAndPromocodes(User u)
        {
            lock (_gate)
                return Outcome.Ok(new { Promocodes = PromoCodesOf(u).Select(PromoView).ToList(), TotalBonusses = u.Bonuses });
        }

        public Outcome Bonuses(User u)
        {
            lock (_gate)
                return Outcome.Ok(u.Bonuses);
        }

        public Outcome FindPromoCode(User u, string code)
        {
            lock (_gate)
            {
                if (!SettingOn("PromoCode"))
                    return Outcome.Fail("Промокоды не действуют");
                var p = PromoCodesOf(u).FirstOrDefault(x => string.Equals(x.PromoCode, code?.Trim(), StringComparison.OrdinalIgnoreCase));
                return p == null ? Outcome.Fail("Промокод не найден") : Outcome.Ok(PromoView(p));
            }
        }

        #endregion

        #region Notifications

        void Notify(string userId, string title, string message)
        {
            Data.Notifications.Add(new Notification
            {
                Id = ++_nextNotificationId, AppUserId = userId, StoreId = StoreId,
                Title = title, Message = message, NotifyLevel = 1, Date = DateTime.Now
            });
        }

        IEnumerable<Notification> NotificationsOf(User u) => Data.Notifications.Where(n => n.AppUserId == null || n.AppUserId == u.Id);

        public Outcome Notifications(User u)
        {
            lock (_gate)
            {
                return Outcome.Ok(NotificationsOf(u).OrderByDescending(n => n.Date).Select(n => new
                {
                    n.AppUserId, n.StoreId, n.Title, n.Message, n.NotifyLevel, n.Date,
                    DateDisplay = n.Date.ToString("dd.MM.yyyy HH:mm", CultureInfo.InvariantCulture)
                }).ToList());
            }
        }

        public Outcome UnreadCount(User u)
        {
            lock (_gate)
                return Outcome.Ok(NotificationsOf(u).Count(n => !u.ReadNotifications.Contains(n.Id)));
        }

        public Outcome MarkAllRead(User u)
        {
            lock (_gate)
            {
                foreach (var n in NotificationsOf(u))
                    u.ReadNotifications.Add(n.Id);
                return Outcome.Ok(0);
            }
        }

        #endregion

        #region Orders and payments

        static decimal LineSum(OrderDetail d) => d.Count * (d.Price * (100 - d.Discount) / 100 + d.Ingredients.Sum(i => i.Price * i.Count));

        Order FindOrder(User u, string id) => Orders.FirstOrDefault(o => o.CustomerId == u.Id && string.Equals(o.Id, id, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// Builds an order from the posted cart: each line must be a product on sale, at its price
        /// or one of its variants' prices, with its own add-ons at their prices; the bonuses or
        /// promo code used must be the user's. Answers the order id. A repeat of the same order id
        /// answers that order again.
        /// </summary>
        public Outcome CreateOrder(User u, Order o)
        {
            lock (_gate)
            {
                if (o == null || o.Details == null || o.Details.Count == 0)
                    return Outcome.Fail("Корзина пуста");
                if (!SettingOn("AllowOrders"))
                    return Outcome.Fail((string)Data.Settings["MessageOnStopTakingOrders"]);
                if (!IsStore(o.StoreId))
                    return Outcome.Fail("Магазин не найден");
                var same = Orders.FirstOrDefault(x => string.Equals(x.Id, o.Id, StringComparison.OrdinalIgnoreCase));
                if (same != null && same.CustomerId == u.Id)
                    return Outcome.Ok(same.Id);
                var point = Data.StorePoints.FirstOrDefault(p => p.Id == o.StoreBranchId);
                if (point == null)
                    return Outcome.Fail("Выберите пожалуйста магазин");
                if (o.PaymentTypeId == 2 && !SettingOn("OnlinePayment"))
                    return Outcome.Fail("Онлайн оплата недоступна");
                var id = same == null && Guid.TryParse(o.Id, out _) ? o.Id : Guid.NewGuid().ToString();
                var lines = new List<OrderDetail>();
                foreach (var d in o.Details)
                {
                    var p = Product(d.ItemId);
                    if (p == null || !p.IsAvailable)
                        return Outcome.Fail($"Товара «{d.ItemName}» нет в наличии");
                    if (d.Count <= 0)
                        return Outcome.Fail($"Неверное количество товара «{d.ItemName}»");
                    if (d.Price != p.Price && !p.Characteristics.Any(c => c.Price == d.Price))
                        return Outcome.Fail($"Цена товара «{d.ItemName}» изменилась");
                    var addons = new List<Ingredient>();
                    foreach (var i in d.Ingredients ?? new List<Ingredient>())
                    {
                        var known = p.Ingredients.FirstOrDefault(x => x.Id == i.Id);
                        if (known == null || i.Count <= 0)
                            return Outcome.Fail($"Добавка «{i.Name}» недоступна для «{d.ItemName}»");
                        addons.Add(new Ingredient { Id = known.Id, ProductId = p.Id, Name = known.Name, Price = known.Price, Count = i.Count });
                    }
                    lines.Add(new OrderDetail
                    {
                        Id = ++_nextLineId, OrderId = id, ItemId = p.Id, ItemName = d.ItemName ?? p.Name, Count = d.Count,
                        Price = d.Price, Discount = p.Discount, CouponCode = d.CouponCode, ImageURI = p.ImageURI,
                        IsByPiece = p.IsByPiece, StockCount = p.StockCount, Ingredients = addons
                    });
                }
                var summa = lines.Sum(LineSum);
                int promoType = 0;
                if (o.UserDiscountType == 1 && o.DiscountBonusses > 0)
                {
                    if (SettingNumber("BonusPolicy") == 0)
                        return Outcome.Fail("Оплата бонусами не действует");
                    if (o.DiscountBonusses > u.Bonuses)
                        return Outcome.Fail("Недостаточно бонусов");
                    if (o.DiscountBonusses > Math.Round(summa * SettingNumber("BonusDeductionLimit") / 100))
                        return Outcome.Fail($"Бонусами можно оплатить не больше {SettingNumber("BonusDeductionLimit")}% заказа");
                }
                if (o.UserDiscountType == 2 && !string.IsNullOrEmpty(o.PromoCode))
                {
                    var promo = PromoCodesOf(u).FirstOrDefault(x => string.Equals(x.PromoCode, o.PromoCode, StringComparison.OrdinalIgnoreCase));
                    if (promo == null || !SettingOn("PromoCode"))
                        return Outcome.Fail("Промокод не найден");
                    promoType = promo.Type;
                }
                var order = new Order
                {
                    Id = id, OrderNumber = ++_nextOrderNumber, StoreId = StoreId, CustomerId = u.Id, DeviceId = o.DeviceId,
                    ShippingAddress = o.ShippingAddress, Comments = o.Comments, Summa = summa, DeliveryPrice = o.DeliveryPrice,
                    OrderDate = o.OrderDate ?? DateTime.Now, DeliveryDate = o.DeliveryDate, DeliveryType = o.DeliveryType,
                    CountOfPersons = Math.Max(1, o.CountOfPersons), StatusId = 1, PaymentTypeId = o.PaymentTypeId,
                    CustomerName = o.CustomerName, CustomerLastname = o.CustomerLastname, Phonenumber = o.Phonenumber,
                    City = o.City, District = o.District, Street = o.Street, House = o.House, Entrance = o.Entrance,
                    EntranceCode = o.EntranceCode, Floor = o.Floor, Apartment = o.Apartment,
                    PromocodeType = promoType, PromoCode = o.UserDiscountType == 2 ? o.PromoCode : null,
                    DiscountBonusses = o.UserDiscountType == 1 ? o.DiscountBonusses : 0, UserDiscountType = o.UserDiscountType,
                    Details = lines, IsActive = o.PaymentTypeId != 2, StoreBranchId = point.Id, StoreBranchAddress = point.Address
                };
                Orders.Add(order);
                Notify(u.Id, $"Заказ №{order.OrderNumber}", "Ваш заказ принят.");
                if (order.IsActive)
                    Settle(order);
                _log.LogInformation("Order {Number} ({Id}) of {User}: {Summa}", order.OrderNumber, order.Id, u.Id, summa);
                return Outcome.Ok(order.Id);
            }
        }

        /// <summary>Takes the bonuses spent and adds the bonuses earned, once the order is in force (placed, or paid online).</summary>
        void Settle(Order order)
        {
            var user = Data.Users.FirstOrDefault(x => x.Id == order.CustomerId);
            if (user == null) return;
            decimal discount = order.UserDiscountType == 1 ? order.DiscountBonusses : 0;
            var promo = order.PromoCode == null ? null : Data.PromoCodes.FirstOrDefault(x => string.Equals(x.PromoCode, order.PromoCode, StringComparison.OrdinalIgnoreCase));
            if (promo != null)
                discount = promo.Type == 0 ? promo.Value : order.Summa * promo.Value / 100;
            user.Bonuses = Math.Max(0, user.Bonuses - order.DiscountBonusses)
                + (int)Math.Floor(Math.Max(0, order.Summa - discount) * Data.Server.BonusAccrualPercent / 100);
        }

        public Outcome History(User u)
        {
            lock (_gate)
                return Outcome.Ok(Orders.Where(o => o.CustomerId == u.Id).OrderByDescending(o => o.OrderDate).ToList());
        }

        /// <summary>The old order's lines that are still on sale, at today's prices.</summary>
        List<OrderDetail> CurrentLines(Order old, string newId)
        {
            var lines = new List<OrderDetail>();
            foreach (var d in old.Details)
            {
                var p = Product(d.ItemId);
                if (p == null || !p.IsAvailable) continue;
                var variant = p.Characteristics.FirstOrDefault(c => d.ItemName == $"{p.Name} {c.Name}");
                lines.Add(new OrderDetail
                {
                    Id = ++_nextLineId, OrderId = newId, ItemId = p.Id, ItemName = d.ItemName, Count = d.Count,
                    Price = variant?.Price ?? p.Price, Discount = p.Discount, CouponCode = "", ImageURI = p.ImageURI,
                    IsByPiece = p.IsByPiece, StockCount = p.StockCount,
                    Ingredients = d.Ingredients.Where(i => p.Ingredients.Any(x => x.Id == i.Id))
                        .Select(i => new Ingredient { Id = i.Id, ProductId = p.Id, Name = i.Name, Price = p.Ingredients.First(x => x.Id == i.Id).Price, Count = i.Count }).ToList()
                });
            }
            return lines;
        }

        Order Repeat(Order old, List<OrderDetail> lines, string id) => new Order
        {
            Id = id, StoreId = old.StoreId, CustomerId = old.CustomerId, DeviceId = old.DeviceId,
            ShippingAddress = old.ShippingAddress, Comments = old.Comments, Summa = lines.Sum(LineSum), DeliveryPrice = old.DeliveryPrice,
            OrderDate = DateTime.Now, DeliveryType = old.DeliveryType, CountOfPersons = old.CountOfPersons, StatusId = 1,
            PaymentTypeId = old.PaymentTypeId, CustomerName = old.CustomerName, CustomerLastname = old.CustomerLastname,
            Phonenumber = old.Phonenumber, City = old.City, District = old.District, Street = old.Street, House = old.House,
            Entrance = old.Entrance, EntranceCode = old.EntranceCode, Floor = old.Floor, Apartment = old.Apartment,
            Details = lines, IsActive = old.PaymentTypeId != 2, StoreBranchId = old.StoreBranchId, StoreBranchAddress = old.StoreBranchAddress
        };

        /// <summary>A new order (not placed) made from an old one, for the app to put in the cart.</summary>
        public Outcome OrderBasedOn(User u, string oldId)
        {
            lock (_gate)
            {
                var old = FindOrder(u, oldId);
                if (old == null)
                    return Outcome.Fail("Заказ не найден");
                var id = Guid.NewGuid().ToString();
                var lines = CurrentLines(old, id);
                if (lines.Count == 0)
                    return Outcome.Fail("Товаров из этого заказа нет в наличии");
                return Outcome.Ok(Repeat(old, lines, id));
            }
        }

        /// <summary>Places the old order again, at today's prices; answers the new order id.</summary>
        public Outcome ReOrder(User u, string oldId)
        {
            lock (_gate)
            {
                var old = FindOrder(u, oldId);
                if (old == null)
                    return Outcome.Fail("Заказ не найден");
                if (!SettingOn("AllowOrders"))
                    return Outcome.Fail((string)Data.Settings["MessageOnStopTakingOrders"]);
                var id = Guid.NewGuid().ToString();
                var lines = CurrentLines(old, id);
                if (lines.Count == 0)
                    return Outcome.Fail("Товаров из этого заказа нет в наличии");
                var order = Repeat(old, lines, id);
                order.OrderNumber = ++_nextOrderNumber;
                Orders.Add(order);
                Notify(u.Id, $"Заказ №{order.OrderNumber}", "Ваш заказ принят.");
                if (order.IsActive)
                    Settle(order);
                return Outcome.Ok(order.Id);
            }
        }

        /// <summary>Opens a payment for an unpaid online order of the user; answers its token.</summary>
        public Outcome OpenPayment(User u, PaymentRequest r)
        {
            lock (_gate)
            {
                var order = r == null ? null : FindOrder(u, r.OrderId);
                if (order == null)
                    return Outcome.Fail("Заказ не найден");
                if (order.IsActive || order.StatusId == 0)
                    return Outcome.Fail("Заказ не ждёт оплаты");
                if (r.Amount <= 0)
                    return Outcome.Fail("Неверная сумма");
                var token = NewToken();
                _payments[token] = new Payment { Token = token, OrderId = order.Id, Amount = r.Amount };
                return Outcome.Ok(token);
            }
        }

        /// <summary>The open payment of the token and its order number, or null.</summary>
        public (Payment Payment, int OrderNumber)? FindPayment(string token)
        {
            lock (_gate)
            {
                if (!_payments.TryGetValue(token ?? "", out var p) || p.Done)
                    return null;
                return (p, Orders.First(o => o.Id == p.OrderId).OrderNumber);
            }
        }

        /// <summary>Ends the payment: paid puts the order in force, failed cancels it. Answers the order number, or null.</summary>
        public int? ClosePayment(string token, bool paid)
        {
            lock (_gate)
            {
                if (!_payments.TryGetValue(token ?? "", out var p) || p.Done)
                    return null;
                p.Done = true;
                var order = Orders.First(o => o.Id == p.OrderId);
                if (paid)
                {
                    order.IsActive = true;
                    Settle(order);
                    Notify(order.CustomerId, $"Заказ №{order.OrderNumber}", "Оплата получена.");
                }
                else
                {
                    order.StatusId = 0;
                    Notify(order.CustomerId, $"Заказ №{order.OrderNumber}", "Оплата не прошла, заказ отменён.");
                }
                _log.LogInformation("Payment of order {Number}: {Outcome}", order.OrderNumber, paid ? "paid" : "failed");
                return order.OrderNumber;
            }
        }

        #endregion

        #region Stats and logs

        public Outcome Visit(JsonObject visit)
        {
            lock (_gate)
                Visits.Add(visit);
            _log.LogInformation("Visit: {Visit}", visit?.ToJsonString());
            return Outcome.Ok(null);
        }

        /// <summary>Keeps one record a device (by DeviceId, else by user).</summary>
        public Outcome DeviceInfo(JsonObject info)
        {
            if (info == null)
                return Outcome.Fail("Нет данных");
            lock (_gate)
            {
                var device = (string)info["DeviceId"];
                var user = (string)info["AppUserId"];
                Devices.RemoveAll(d => string.IsNullOrEmpty(device) ? (string)d["AppUserId"] == user : (string)d["DeviceId"] == device);
                Devices.Add(info);
            }
            return Outcome.Ok(null);
        }

        /// <summary>
        /// Takes a log entry whose hash is SHA-256 (upper-case hex) of the UTC date 369 days ahead
        /// ("dd.MM.yyyy") followed by the salt; a day either side is allowed for clocks near midnight.
        /// </summary>
        public Outcome Log(string hash, JsonObject entry)
        {
            var ahead = DateTime.UtcNow.AddDays(369);
            var valid = new[] { -1, 0, 1 }.Select(d => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(
                ahead.AddDays(d).ToString("dd.MM.yyyy", CultureInfo.InvariantCulture) + Data.Server.LogSalt))));
            if (entry == null || !valid.Contains(hash, StringComparer.Ordinal))
                return Outcome.Fail("Неверный ключ журнала");
            lock (_gate)
                Logs.Add(entry);
            _log.LogInformation("App log [{Level}/{Section}]: {Message} {Details}", entry["LogLevel"], entry["LogSection"], (string)entry["Message"], (string)entry["Details"]);
            return Outcome.Ok(null);
        }

        #endregion
    }
}

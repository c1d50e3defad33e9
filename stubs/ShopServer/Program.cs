// Stand-in for the shop REST server the QualaLin shop app (005) calls: the routes its services
// (QualaLin/Service) and web views use, each answering the app's OperationResult
// (IsSuccess, Error, ErrorDescription, Value, AnyData, Message) as the app reads it. Data in
// memory (ShopState), seeded from seed.json. Address: --urls or ASPNETCORE_URLS, else
// http://127.0.0.1:5080; seed file: --seed or SHOP_SERVER_SEED, else seed.json beside the program;
// --phone-verification AllowAnyone|Code overrides the seed's registration check.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace ShopServer
{
    /// <summary>
    /// Builds and runs an ASP.NET Core minimal-API server whose routes pass each request to one
    /// shared ShopState singleton and wrap what it returns in the reply shape that Reply builds.
    /// Build reads the listening address, the seed path and a phone-verification override from
    /// configuration. It then adds a middleware that collapses repeated slashes in the path before
    /// routing, and logs method, path and status after each request. Many routes with a store
    /// segment go through ForStore, which returns a failed reply when the segment does not match
    /// the seeded store id. Routes behind Authed answer 401 unless the Authorization header carries
    /// a Bearer token of an unexpired session. Before a reply is serialized, Absolute turns
    /// relative ImageURI strings at any depth into addresses on the requesting host, and the image
    /// routes serve one embedded PNG whatever the path; the payment page posts to complete or fail,
    /// which closes the payment in ShopState and redirects to a result page.
    /// </summary>
    public static class Program
    {
        #region Start

        public static void Main(string[] args) => Build(args).Run();

        /// <summary>The server, not yet started; its ShopState is a service of app.Services.</summary>
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            if (string.IsNullOrEmpty(builder.Configuration["urls"]))
                builder.WebHost.UseUrls("http://127.0.0.1:5080");
            builder.Logging.ClearProviders();
            builder.Logging.AddSimpleConsole(o => o.SingleLine = true);
            builder.Logging.AddFilter("Microsoft", LogLevel.Warning);
            builder.Logging.AddFilter("Microsoft.Hosting.Lifetime", LogLevel.Information);
            builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
            var seed = builder.Configuration["seed"] ?? Environment.GetEnvironmentVariable("SHOP_SERVER_SEED")
                ?? Path.Combine(AppContext.BaseDirectory, "seed.json");
            builder.Services.AddSingleton(sp => ShopState.Load(seed, sp.GetRequiredService<ILoggerFactory>().CreateLogger("ShopServer")));

            var app = builder.Build();
            var state = app.Services.GetRequiredService<ShopState>();
            if (!string.IsNullOrEmpty(app.Configuration["phone-verification"]))
                state.Data.Server.PhoneVerification = app.Configuration["phone-verification"];
            var log = app.Services.GetRequiredService<ILoggerFactory>().CreateLogger("ShopServer.Requests");
            // The app's NO_IMAGE address has a double slash (URL ends in "/" and "/images/..." follows).
            app.Use(async (ctx, next) =>
            {
                var path = ctx.Request.Path.Value;
                if (path != null && path.Contains("//"))
                    ctx.Request.Path = new PathString(Regex.Replace(path, "/{2,}", "/"));
                await next(ctx);
                log.LogInformation("{Method} {Path} -> {Status}", ctx.Request.Method, ctx.Request.Path, ctx.Response.StatusCode);
            });
            app.UseRouting();
            Map(app, state);
            return app;
        }

        #endregion

        #region Answers

        static readonly JsonSerializerOptions Json = new JsonSerializerOptions(JsonSerializerDefaults.Web)
        {
            PropertyNamingPolicy = null,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        static readonly byte[] Placeholder = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR4nGP4//8/AwAI/AL+p5qgoAAAAABJRU5ErkJggg==");

        static string Base(HttpContext ctx) => $"{ctx.Request.Scheme}://{ctx.Request.Host}/";

        /// <summary>Relative ImageURI values (as the seed has them) made absolute on this server.</summary>
        static JsonNode Absolute(HttpContext ctx, JsonNode node)
        {
            if (node is JsonObject o)
            {
                foreach (var p in o.ToList())
                {
                    if (p.Key == "ImageURI" && p.Value is JsonValue v && v.TryGetValue(out string uri) && !string.IsNullOrEmpty(uri) && !uri.Contains("://"))
                        o[p.Key] = Base(ctx) + uri.TrimStart('/');
                    else
                        Absolute(ctx, p.Value);
                }
            }
            else if (node is JsonArray a)
                foreach (var item in a)
                    Absolute(ctx, item);
            return node;
        }

        /// <summary>The app's OperationResult.</summary>
        static IResult Reply(HttpContext ctx, Outcome r) => Results.Json(new
        {
            r.IsSuccess,
            Error = r.IsSuccess ? null : "error",
            ErrorDescription = r.IsSuccess ? null : r.Message,
            Value = Absolute(ctx, JsonSerializer.SerializeToNode(r.Value, Json)),
            r.AnyData,
            r.Message
        }, Json);

        static IResult Ok(HttpContext ctx, object value, string anyData = null) => Reply(ctx, Outcome.Ok(value, anyData));

        static string Bearer(HttpContext ctx)
        {
            var h = ctx.Request.Headers.Authorization.ToString();
            return h.StartsWith("Bearer", StringComparison.OrdinalIgnoreCase) ? h.Substring(6).Trim() : null;
        }

        /// <summary>Runs f for the user of the request's token; 401 without a valid one.</summary>
        static IResult Authed(HttpContext ctx, ShopState s, Func<User, Outcome> f)
        {
            var user = s.Authenticate(Bearer(ctx));
            return user == null ? Results.Unauthorized() : Reply(ctx, f(user));
        }

        /// <summary>Answers for one store only.</summary>
        static IResult ForStore(HttpContext ctx, ShopState s, string store, Func<IResult> f)
            => s.IsStore(store) ? f() : Reply(ctx, Outcome.Fail("Магазин не найден"));

        static IResult Html(string title, string body, int status = 200) => Results.Content(
            $"<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>{WebUtility.HtmlEncode(title)}</title></head><body>{body}</body></html>",
            "text/html; charset=utf-8", null, status);

        #endregion

        #region Routes

        static void Map(WebApplication app, ShopState s)
        {
            app.MapGet("api/ping", (HttpContext ctx) => Ok(ctx, "pong"));

            // Users
            app.MapPost("token", (HttpContext ctx, LoginRequest r) => Reply(ctx, s.Login(r)));
            app.MapGet("verify-phone/{phone}/{store}", (HttpContext ctx, string phone, string store)
                => ForStore(ctx, s, store, () => Reply(ctx, s.VerifyPhone(phone))));
            app.MapPost("registration", (HttpContext ctx, RegistrationRequest r) => Reply(ctx, s.Register(r)));
            app.MapGet("api/AppUser", (HttpContext ctx) => Authed(ctx, s, u => s.GetUser(u, Bearer(ctx))));
            app.MapPost("api/AppUser", (HttpContext ctx, UserForm f) => Authed(ctx, s, u => s.SaveUser(u, f)));
            app.MapGet("api/AppUser/SendVerificationCode/{store}/{phone}/{code}", (HttpContext ctx, string store, string phone, string code)
                => ForStore(ctx, s, store, () => Reply(ctx, s.SendVerificationCode(phone, code))));
            app.MapPost("api/AppUser/ResetPassword/{token}/{password}", (HttpContext ctx, string token, string password)
                => Reply(ctx, s.ResetPassword(token, password)));
            app.MapPost("api/AppUser/DeleteAccount", (HttpContext ctx) => Authed(ctx, s, s.DeleteAccount));
            app.MapGet("api/AppUser/VerifyToken/{id}", (HttpContext ctx, string id) => Reply(ctx, s.VerifyToken(Bearer(ctx), id)));
            app.MapGet("api/AppUser/Messages/{store}", (HttpContext ctx, string store)
                => ForStore(ctx, s, store, () => Reply(ctx, s.Messages(s.Authenticate(Bearer(ctx))))));

            // Addresses
            app.MapGet("api/Addresses", (HttpContext ctx) => Authed(ctx, s, s.Addresses));
            app.MapPost("api/Addresses", (HttpContext ctx, Address a) => Authed(ctx, s, u => s.PutAddress(u, a)));
            app.MapPost("api/Addresses/{id:int}", (HttpContext ctx, int id) => Authed(ctx, s, u => s.DeleteAddress(u, id)));

            // Banners, bonuses and promo codes
            app.MapGet("api/Common/GetBanners/{store}", (HttpContext ctx, string store) => ForStore(ctx, s, store, () => Ok(ctx,
                s.Banners().Select(b => new
                {
                    b.Id, b.StoreId, b.ImageURI, b.LinkType, b.OrderIndex,
                    LinkId = b.LinkType == 3 && !string.IsNullOrEmpty(b.LinkId) && !b.LinkId.Contains("://") ? Base(ctx) + b.LinkId : b.LinkId
                }).ToList())));
            app.MapGet("api/BonussesAndPromocodes", (HttpContext ctx) => Authed(ctx, s, s.BonusesAndPromocodes));
            app.MapGet("api/BonussesAndPromocodes/GetPromoCode/{store}/{code}", (HttpContext ctx, string store, string code)
                => ForStore(ctx, s, store, () => Authed(ctx, s, u => s.FindPromoCode(u, code))));
            app.MapGet("api/BonussesAndPromocodes/GetBonuses", (HttpContext ctx) => Authed(ctx, s, s.Bonuses));

            // Catalogue
            app.MapGet("api/Category/GetAllByParentId/{store}/{catId?}", (HttpContext ctx, string store, string catId)
                => ForStore(ctx, s, store, () => Ok(ctx, s.Categories(catId))));
            app.MapGet("api/Category/Get/{store}/{id}", (HttpContext ctx, string store, string id) => ForStore(ctx, s, store, () =>
                s.Category(id) is Category c ? Ok(ctx, c) : Reply(ctx, Outcome.Fail("Категория не найдена"))));
            app.MapGet("api/Category/GetProducts/{store}/{catId}/{page:int}", (HttpContext ctx, string store, string catId, int page) => ForStore(ctx, s, store, () =>
            {
                var (items, pages) = s.ProductsPage(catId, page);
                return Ok(ctx, items, pages.ToString(CultureInfo.InvariantCulture));
            }));
            app.MapGet("api/Category/GetProduct/{store}/{id}", (HttpContext ctx, string store, string id) => ForStore(ctx, s, store, () =>
                s.Product(id) is Product p ? Ok(ctx, p) : Reply(ctx, Outcome.Fail("Товар не найден"))));
            app.MapGet("api/Category/GetProductsByParentCategoryId/{store}/{catId}", (HttpContext ctx, string store, string catId)
                => ForStore(ctx, s, store, () => Ok(ctx, s.ProductsByParent(catId))));

            // Store
            app.MapGet("api/Store/Get/{store}", (HttpContext ctx, string store) => ForStore(ctx, s, store, () => Ok(ctx, s.Data.Store)));
            app.MapGet("api/Store/Points/{store}/{cityId:int}", (HttpContext ctx, string store, int cityId)
                => ForStore(ctx, s, store, () => Ok(ctx, s.StorePoints(cityId))));
            app.MapGet("api/Store/Settings/{store}/{version}", (HttpContext ctx, string store, string version)
                => ForStore(ctx, s, store, () => Ok(ctx, s.Data.Settings)));
            app.MapGet("api/Store/DeliveryTerms/{store}", (HttpContext ctx, string store) => ForStore(ctx, s, store, () => Ok(ctx, s.Data.DeliveryTerms)));
            app.MapPost("api/GeoCoordinate/IsAppUserInDeliveryArea/{store}/{branchId:int}/{lat}/{lng}", (HttpContext ctx, string store, int branchId, string lat, string lng)
                => ForStore(ctx, s, store, () =>
                    double.TryParse(lat, NumberStyles.Float, CultureInfo.InvariantCulture, out var la) && double.TryParse(lng, NumberStyles.Float, CultureInfo.InvariantCulture, out var lo)
                        ? Reply(ctx, s.InDeliveryArea(branchId, la, lo)) : Reply(ctx, Outcome.Fail("Неверные координаты", false))));

            // Notifications
            app.MapGet("api/Notifications/Get/{store}", (HttpContext ctx, string store) => ForStore(ctx, s, store, () => Authed(ctx, s, s.Notifications)));
            app.MapGet("api/Notifications/GetUnreadedNotificationsCount/{store}", (HttpContext ctx, string store) => ForStore(ctx, s, store, () => Authed(ctx, s, s.UnreadCount)));
            app.MapGet("api/Notifications/MarkAllAsRead/{store}", (HttpContext ctx, string store) => ForStore(ctx, s, store, () => Authed(ctx, s, s.MarkAllRead)));

            // Orders and payments
            app.MapPost("api/Orders", (HttpContext ctx, Order o) => Authed(ctx, s, u => s.CreateOrder(u, o)));
            app.MapGet("api/Orders", (HttpContext ctx) => Authed(ctx, s, s.History));
            app.MapPost("api/Orders/ReOrder/{id}", (HttpContext ctx, string id) => Authed(ctx, s, u => s.ReOrder(u, id)));
            app.MapGet("api/Orders/CreateNewOrderBasedOld/{store}/{id}", (HttpContext ctx, string store, string id)
                => ForStore(ctx, s, store, () => Authed(ctx, s, u => s.OrderBasedOn(u, id))));
            app.MapPost("api/Payments/GeneratePaymentRequestToken", (HttpContext ctx, PaymentRequest r) => Authed(ctx, s, u => s.OpenPayment(u, r)));

            // Promotions
            app.MapGet("api/Promotions/{store}", (HttpContext ctx, string store) => ForStore(ctx, s, store, () => Ok(ctx, s.Promotions())));
            app.MapGet("api/Promotions/{store}/{id}", (HttpContext ctx, string store, string id) => ForStore(ctx, s, store, () =>
                s.Data.Promotions.FirstOrDefault(p => p.Id == id) is Promotion p ? Ok(ctx, s.PromotionView(p)) : Reply(ctx, Outcome.Fail("Акция не найдена"))));

            // Stats and logs
            app.MapPost("api/Stats/Visit", (HttpContext ctx, JsonObject v) => Reply(ctx, s.Visit(v)));
            app.MapPost("api/Stats/AppUserDeviceInfo", (HttpContext ctx, JsonObject d) => Reply(ctx, s.DeviceInfo(d)));
            app.MapPost("api/Logger/Write/{hash}", (HttpContext ctx, string hash, JsonObject entry) => Reply(ctx, s.Log(hash, entry)));

            // Pages the app's web views open
            app.MapGet("payment/process/{token}", (string token) =>
            {
                var found = s.FindPayment(token);
                if (found == null)
                    return Html("Оплата", "<p>Платёж не найден или уже завершён.</p>", 404);
                var (p, number) = found.Value;
                var amount = p.Amount.ToString("0.00", CultureInfo.InvariantCulture);
                var t = WebUtility.HtmlEncode(token);
                return Html("Оплата", $"<h1>Оплата заказа №{number}</h1><p>Сумма: {amount}</p>"
                    + $"<form method=\"post\" action=\"/payment/process/{t}/complete\"><button id=\"pay\">Оплатить</button></form>"
                    + $"<form method=\"post\" action=\"/payment/process/{t}/fail\"><button id=\"cancel\">Отказаться</button></form>");
            });
            app.MapPost("payment/process/{token}/{outcome}", (string token, string outcome) =>
            {
                if (outcome != "complete" && outcome != "fail")
                    return Results.NotFound();
                var number = s.ClosePayment(token, outcome == "complete");
                return number == null ? Html("Оплата", "<p>Платёж не найден или уже завершён.</p>", 404)
                    : Results.Redirect($"/payment/{outcome}/{number}");
            });
            app.MapGet("payment/complete/{number:int}", (int number) => Html("Оплата", $"<h1>Заказ №{number} оплачен</h1>"));
            app.MapGet("payment/fail/{number:int}", (int number) => Html("Оплата", $"<h1>Оплата заказа №{number} не прошла</h1>"));
            app.MapGet("Docs/{name}/{store}", (string name, string store) =>
                s.IsStore(store) && s.Data.Documents.TryGetValue(name, out var doc) ? Html(name, doc) : Html(name, "<p>Документ не найден.</p>", 404));
            app.MapGet("content/{store}/logo.png", (string store) => Results.File(Placeholder, "image/png"));
            app.MapGet("images/{**path}", (string path) => Results.File(Placeholder, "image/png"));
        }

        #endregion
    }
}

/* Stand-in for the native login and licence module WaproAdmin.dll / RalsavelAdmin.dll (not the vendor's code).
   Built by build.sh as libWaproAdmin.so and libRalsavelAdmin.so, which Mono's DllImport("WaproAdmin.dll") and
   DllImport("RalsavelAdmin.dll") load from the program's folder. Settings: AdminStandIn.conf next to the library
   (or the file ADMIN_STANDIN_CONF names): server, database, the SQL login handed back in the connection string,
   the application users (user=NAME:PASSWORD) and the databases the lists report.
   Sign-in: the user and password come from ADMIN_STANDIN_USER / ADMIN_STANDIN_PASSWORD, else they are asked on the
   terminal (the module's login dialog); they must match a user= line, else the login is refused (empty answer).
   Licences: every licence answer refuses. Login reports no licence (variant 0, state 0, no seats, ended yesterday);
   the licence queries and the licence-number encoding answer nothing. No administrator window exists here. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))
#define MAXL 64
static char server[256], database[256], sqllogin[128], sqlpassword[128];
static char users[MAXL][256], dbs[MAXL][512];
static int nusers, ndbs;
static char ctx[4][256]; /* password context: server, database, user, password */
static char activity[MAXL][3][512]; static int nactivity; /* JPK_BIURO activity: database, licence, date */

static void copy(char *dst, int cap, const char *src) { if (dst) { strncpy(dst, src, cap - 1); dst[cap - 1] = 0; } }

static void load_conf(void)
{
    char path[1024], line[1024];
    const char *env = getenv("ADMIN_STANDIN_CONF");
    Dl_info info;
    if (env && *env) copy(path, sizeof path, env);
    else if (dladdr((void *)load_conf, &info) && info.dli_fname) {
        copy(path, sizeof path, info.dli_fname);
        char *slash = strrchr(path, '/');
        strcpy(slash ? slash + 1 : path, "AdminStandIn.conf");
    } else copy(path, sizeof path, "AdminStandIn.conf");
    nusers = ndbs = 0; server[0] = database[0] = sqllogin[0] = sqlpassword[0] = 0;
    FILE *f = fopen(path, "r");
    if (!f) { fprintf(stderr, "AdminNative: no settings file %s\n", path); return; }
    while (fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        char *eq = strchr(line, '=');
        if (line[0] == '#' || !eq) continue;
        *eq = 0; const char *v = eq + 1;
        if (!strcmp(line, "server")) copy(server, sizeof server, v);
        else if (!strcmp(line, "database")) copy(database, sizeof database, v);
        else if (!strcmp(line, "sqllogin")) copy(sqllogin, sizeof sqllogin, v);
        else if (!strcmp(line, "sqlpassword")) copy(sqlpassword, sizeof sqlpassword, v);
        else if (!strcmp(line, "user") && nusers < MAXL) copy(users[nusers++], 256, v);
        else if (!strcmp(line, "db") && ndbs < MAXL) copy(dbs[ndbs++], 512, v);
    }
    fclose(f);
}

/* 1 when NAME:PASSWORD is one of the user= lines (the name ignoring case) */
static int user_ok(const char *name, const char *password)
{
    if (!name || !*name || !password) return 0;
    for (int i = 0; i < nusers; i++) {
        const char *colon = strchr(users[i], ':');
        if (colon && (size_t)(colon - users[i]) == strlen(name) && !strncasecmp(users[i], name, colon - users[i])
            && !strcmp(colon + 1, password)) return 1;
    }
    return 0;
}

static void ask(const char *prompt, const char *envname, char *out, int cap, int hide)
{
    const char *env = getenv(envname);
    out[0] = 0;
    if (env) { copy(out, cap, env); return; }
    FILE *tty = fopen("/dev/tty", "r+");
    if (!tty) return;
    struct termios old, quiet;
    fputs(prompt, tty); fflush(tty);
    int fd = fileno(tty), restore = hide && !tcgetattr(fd, &old);
    if (restore) { quiet = old; quiet.c_lflag &= ~ECHO; tcsetattr(fd, TCSANOW, &quiet); }
    if (fgets(out, cap, tty)) out[strcspn(out, "\r\n")] = 0;
    if (restore) { tcsetattr(fd, TCSANOW, &old); fputs("\n", tty); }
    fclose(tty);
}

static void connection_string(char *out, int cap, const char *srv, const char *db)
{
    snprintf(out, cap, "Data Source=%s;Initial Catalog=%s;User ID=%s;Password=%s;", srv && *srv ? srv : server,
             db && *db ? db : database, sqllogin, sqlpassword);
}

/* ---- SHA-256, for the password encoding ---- */
static const uint32_t K[64] = {
    0x428a2f98,0x71374491,0xb5c0fbcf,0xe9b5dba5,0x3956c25b,0x59f111f1,0x923f82a4,0xab1c5ed5,0xd807aa98,0x12835b01,
    0x243185be,0x550c7dc3,0x72be5d74,0x80deb1fe,0x9bdc06a7,0xc19bf174,0xe49b69c1,0xefbe4786,0x0fc19dc6,0x240ca1cc,
    0x2de92c6f,0x4a7484aa,0x5cb0a9dc,0x76f988da,0x983e5152,0xa831c66d,0xb00327c8,0xbf597fc7,0xc6e00bf3,0xd5a79147,
    0x06ca6351,0x14292967,0x27b70a85,0x2e1b2138,0x4d2c6dfc,0x53380d13,0x650a7354,0x766a0abb,0x81c2c92e,0x92722c85,
    0xa2bfe8a1,0xa81a664b,0xc24b8b70,0xc76c51a3,0xd192e819,0xd6990624,0xf40e3585,0x106aa070,0x19a4c116,0x1e376c08,
    0x2748774c,0x34b0bcb5,0x391c0cb3,0x4ed8aa4a,0x5b9cca4f,0x682e6ff3,0x748f82ee,0x78a5636f,0x84c87814,0x8cc70208,
    0x90befffa,0xa4506ceb,0xbef9a3f7,0xc67178f2};
#define ROR(x, n) (((x) >> (n)) | ((x) << (32 - (n))))
static void sha256(const unsigned char *msg, size_t len, unsigned char out[32])
{
    uint32_t h[8] = {0x6a09e667,0xbb67ae85,0x3c6ef372,0xa54ff53a,0x510e527f,0x9b05688c,0x1f83d9ab,0x5be0cd19};
    size_t total = ((len + 9 + 63) / 64) * 64;
    unsigned char *buf = calloc(total, 1);
    memcpy(buf, msg, len); buf[len] = 0x80;
    for (int i = 0; i < 8; i++) buf[total - 1 - i] = (unsigned char)(((uint64_t)len * 8) >> (8 * i));
    for (size_t off = 0; off < total; off += 64) {
        uint32_t w[64], a[8];
        for (int i = 0; i < 16; i++) w[i] = (uint32_t)buf[off+4*i] << 24 | buf[off+4*i+1] << 16 | buf[off+4*i+2] << 8 | buf[off+4*i+3];
        for (int i = 16; i < 64; i++)
            w[i] = w[i-16] + (ROR(w[i-15],7) ^ ROR(w[i-15],18) ^ (w[i-15] >> 3)) + w[i-7] + (ROR(w[i-2],17) ^ ROR(w[i-2],19) ^ (w[i-2] >> 10));
        memcpy(a, h, sizeof a);
        for (int i = 0; i < 64; i++) {
            uint32_t t1 = a[7] + (ROR(a[4],6) ^ ROR(a[4],11) ^ ROR(a[4],25)) + ((a[4] & a[5]) ^ (~a[4] & a[6])) + K[i] + w[i];
            uint32_t t2 = (ROR(a[0],2) ^ ROR(a[0],13) ^ ROR(a[0],22)) + ((a[0] & a[1]) ^ (a[0] & a[2]) ^ (a[1] & a[2]));
            memmove(a + 1, a, 7 * sizeof(uint32_t)); a[4] += t1; a[0] = t1 + t2;
        }
        for (int i = 0; i < 8; i++) h[i] += a[i];
    }
    free(buf);
    for (int i = 0; i < 32; i++) out[i] = (unsigned char)(h[i / 4] >> (24 - 8 * (i % 4)));
}

/* Base-64 of SHA-256("<userId>:<password>"): 44 characters */
static void encode_password(const char *plain, int userId, char *out, int cap)
{
    static const char b64[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
    char salted[1024]; unsigned char d[33] = {0}; char enc[48]; int o = 0;
    snprintf(salted, sizeof salted, "%d:%s", userId, plain ? plain : "");
    sha256((const unsigned char *)salted, strlen(salted), d);
    for (int i = 0; i < 32; i += 3) {
        uint32_t v = d[i] << 16 | (i + 1 < 32 ? d[i+1] << 8 : 0) | (i + 2 < 32 ? d[i+2] : 0);
        enc[o++] = b64[v >> 18 & 63]; enc[o++] = b64[v >> 12 & 63];
        enc[o++] = i + 1 < 32 ? b64[v >> 6 & 63] : '='; enc[o++] = i + 2 < 32 ? b64[v & 63] : '=';
    }
    enc[o] = 0;
    copy(out, cap, enc);
}

/* ---- entry points (both names where the two modules differ) ---- */
EXPORT void Admin2Wapro(intptr_t p) { (void)p; load_conf(); }
EXPORT void Admin2Ralsavel(intptr_t p) { (void)p; load_conf(); }

EXPORT void ShowFullGUI(intptr_t owner, const char *text, int productCode)
{ (void)owner; (void)text; fprintf(stderr, "AdminNative: no administrator window in the stand-in (product %d)\n", productCode); }

EXPORT void LoginApp(intptr_t owner, int productCode, int productVersion, int commonVersion, int code,
                     char *connectionString, char *loginParameters, intptr_t procedure)
{
    char name[256], password[256], day[16], srv[256];
    time_t yesterday = time(NULL) - 86400;
    (void)owner; (void)productCode; (void)productVersion; (void)commonVersion; (void)code; (void)procedure;
    load_conf();
    ask("Użytkownik: ", "ADMIN_STANDIN_USER", name, sizeof name, 0);
    ask("Hasło: ", "ADMIN_STANDIN_PASSWORD", password, sizeof password, 1);
    connectionString[0] = 0;
    if (!user_ok(name, password)) { loginParameters[0] = 0; return; }
    strftime(day, sizeof day, "%Y-%m-%d", localtime(&yesterday));
    copy(srv, sizeof srv, server);
    srv[strcspn(srv, ",")] = 0; /* the parameter list is comma separated: the port stays in the connection string */
    connection_string(connectionString, 2048, NULL, NULL);
    snprintf(loginParameters, 2048, "%s,0,0,0,0,%s,%s,%s,%s", name, day, day, srv, database);
}

EXPORT void EnCodeNrLicApp(const char *plain, char *encoded) { (void)plain; encoded[0] = 0; }

EXPORT int EncodePWD(const char *plain, char *encoded, int userId, int anyId)
{ (void)anyId; encode_password(plain, userId, encoded, 128); return 1; }

EXPORT int IsCorrectPWD(const char *plain, const char *encoded, int userId, int anyId)
{ char e[128]; (void)anyId; encode_password(plain, userId, e, sizeof e); return encoded && !strcmp(e, encoded); }

static int new_password(const char *login, char *encoded, char *encodedMobile, int id1)
{
    char password[256], prompt[300];
    snprintf(prompt, sizeof prompt, "Nowe hasło dla %s: ", login ? login : "");
    ask(prompt, "ADMIN_STANDIN_NEWPASSWORD", password, sizeof password, 1);
    encoded[0] = 0; if (encodedMobile) encodedMobile[0] = 0;
    if (!password[0]) return 0;
    encode_password(password, id1, encoded, 2048);
    if (encodedMobile) encode_password(password, id1, encodedMobile, 2048);
    return 1;
}
EXPORT int SetUpAppNewPwd(intptr_t o, int p, int pv, int cv, int c, int t, const char *srv, const char *db,
                          const char *login, char *encoded, int id1, int id2)
{ (void)o; (void)p; (void)pv; (void)cv; (void)c; (void)t; (void)srv; (void)db; (void)id2; return new_password(login, encoded, NULL, id1); }
EXPORT int SetUpAppNewPwd2(intptr_t o, int p, int pv, int cv, int c, int t, const char *srv, const char *db,
                           const char *login, char *encoded, char *encodedMobile, int id1, int id2)
{ (void)o; (void)p; (void)pv; (void)cv; (void)c; (void)t; (void)srv; (void)db; (void)id2; return new_password(login, encoded, encodedMobile, id1); }

EXPORT void GetDataPath(int pathId, int productCode, char *path)
{
    const char *home = getenv("HOME"), *tmp = getenv("TMPDIR");
    char self[1024] = "."; Dl_info info;
    if (!home) home = "/tmp";
    if (dladdr((void *)GetDataPath, &info) && info.dli_fname) { copy(self, sizeof self, info.dli_fname); char *s = strrchr(self, '/'); if (s) *s = 0; }
    switch (pathId) {
    case 0: copy(path, 1024, self); break;
    case 1: case 3: case 5: snprintf(path, 1024, "%s/.config/RALSAVEL/Konfiguracje/%d", home, productCode); break;
    case 2: case 4: case 6: snprintf(path, 1024, "%s/.local/share/RALSAVEL/Konfiguracje/%d", home, productCode); break;
    case 100: snprintf(path, 1024, "%s/Documents", home); break;
    case 101: snprintf(path, 1024, "%s/Desktop", home); break;
    case 102: copy(path, 1024, tmp ? tmp : "/tmp"); break;
    case 103: snprintf(path, 1024, "%s/.local/share/RALSAVEL", home); break;
    default: path[0] = 0;
    }
}

EXPORT void GetInformatorTicket(char *ticket) { ticket[0] = 0; }

EXPORT int SetPWDContext(intptr_t owner, const char *srv, const char *db, const char *user, const char *password)
{
    (void)owner;
    if (!srv || !*srv || !db || !*db) return 0;
    copy(ctx[0], 256, srv); copy(ctx[1], 256, db); copy(ctx[2], 256, user ? user : ""); copy(ctx[3], 256, password ? password : "");
    return 1;
}

static void user_jpk(const char *srv, const char *db, const char *user, const char *password, char *connStr)
{ load_conf(); connStr[0] = 0; if (user_ok(user, password)) connection_string(connStr, 2048, srv, db); }
EXPORT void IsWaproUserJPK(intptr_t o, int p, int pv, int cv, int c, const char *srv, const char *db, const char *user, const char *password, char *connStr)
{ (void)o; (void)p; (void)pv; (void)cv; (void)c; user_jpk(srv, db, user, password, connStr); }
EXPORT void IsRalsavelUserJPK(intptr_t o, int p, int pv, int cv, int c, const char *srv, const char *db, const char *user, const char *password, char *connStr)
{ (void)o; (void)p; (void)pv; (void)cv; (void)c; user_jpk(srv, db, user, password, connStr); }

/* db= lines are "NAME CODE;VERSION[,CODE;VERSION...]"; kind 0: "NAME\tCODES" lines, 1: names by ",", 2: names by "\n" */
static void db_list(char *out, int kind, int productCode)
{
    size_t cap = 65535, len = 0; out[0] = 0;
    load_conf();
    for (int i = 0; i < ndbs; i++) {
        char name[512]; copy(name, sizeof name, dbs[i]);
        char *codes = strchr(name, ' ');
        if (codes) *codes++ = 0; else codes = "";
        if (kind == 2 && productCode) { /* only databases holding the product */
            char want[16]; snprintf(want, sizeof want, "%d;", productCode);
            int found = !strncmp(codes, want, strlen(want));
            for (char *c = strchr(codes, ','); c && !found; c = strchr(c + 1, ',')) found = !strncmp(c + 1, want, strlen(want));
            if (!found) continue;
        }
        len += snprintf(out + len, cap - len, kind == 0 ? "%s\t%s\r\n" : kind == 1 ? "%s," : "%s\n", name, codes);
        if (len >= cap) { out[cap - 1] = 0; return; }
    }
}
EXPORT void ReadWaproDBaseJPK(intptr_t o, int p, int pv, int cv, int c, const char *srv, char *list)
{ (void)o; (void)p; (void)pv; (void)cv; (void)c; (void)srv; db_list(list, 0, 0); }
EXPORT void ReadRalsavelDBaseJPK(intptr_t o, int p, int pv, int cv, int c, const char *srv, char *list)
{ (void)o; (void)p; (void)pv; (void)cv; (void)c; (void)srv; db_list(list, 0, 0); }
EXPORT void GetDBaseJPKList(char *list) { db_list(list, 1, 0); }
EXPORT void GetWaproDBaseListServiceApp(const char *srv, int loginType, int productCode, char *list)
{ (void)srv; (void)loginType; db_list(list, 2, productCode); }
EXPORT void GetRalsavelDBaseListServiceApp(const char *srv, int loginType, int productCode, char *list)
{ (void)srv; (void)loginType; db_list(list, 2, productCode); }

/* licence queries: no licence, ever */
EXPORT void GetWaproDBaseLicInfo(intptr_t o, int p, int pv, int cv, int c, const char *srv, const char *db, int lp, char *info)
{ (void)o; (void)p; (void)pv; (void)cv; (void)c; (void)srv; (void)db; (void)lp; info[0] = 0; }
EXPORT void GetRalsavelDBaseLicInfo(intptr_t o, int p, int pv, int cv, int c, const char *srv, const char *db, int lp, char *info)
{ (void)o; (void)p; (void)pv; (void)cv; (void)c; (void)srv; (void)db; (void)lp; info[0] = 0; }
EXPORT void GetWaproDBaseLicInfoServiceApp(const char *srv, const char *db, int loginType, int lp, char *info)
{ (void)srv; (void)db; (void)loginType; (void)lp; info[0] = 0; }
EXPORT void GetRalsavelDBaseLicInfoServiceApp(const char *srv, const char *db, int loginType, int lp, char *info)
{ (void)srv; (void)db; (void)loginType; (void)lp; info[0] = 0; }
EXPORT void GetNipRejStr(const char *nip, char *rej) { (void)nip; rej[0] = 0; }
EXPORT int IsRalsavelHosting(void) { return 0; }

EXPORT void BeforeLoginAppSilent(unsigned p, const char *srv, const char *db, const char *user, unsigned loginType, unsigned p2)
{ (void)p; (void)srv; (void)db; (void)user; (void)loginType; (void)p2; load_conf(); }
EXPORT void BeforeRunApp2Jpk(const char *db, unsigned p, const char *version) { (void)db; (void)p; (void)version; }

EXPORT void GetRalsavelDBaseConnStrServiceApp(intptr_t o, unsigned p, const char *srv, const char *db, unsigned loginType, char *connStr)
{ (void)o; (void)p; (void)loginType; load_conf(); connection_string(connStr, 2048, srv, db); }
/* the scheduler service's sign-in (002 Data.inicjuj_usluga): "<server>,<database>,<sql login>,<sql password>;" */
EXPORT void GetWaproDBaseConnStrServiceApp(intptr_t o, int p, const char *srv, const char *db, int loginType, char *connStr)
{ (void)o; (void)p; (void)loginType; load_conf();
  snprintf(connStr, 2048, "%s,%s,%s,%s;", srv && *srv ? srv : server, db && *db ? db : database, sqllogin, sqlpassword); }

/* the office activity kept per database for this process: the licence number as given, the date taken in the form
   Put sends (yyyy.MM.dd) and kept in the form Get answers (yyyy-MM-dd) */
EXPORT void PutActivityForJPK_BIURO(const char *db, const char *licence, const char *date)
{
    int i = 0, y, m, d;
    while (i < nactivity && strcasecmp(activity[i][0], db)) i++;
    if (i == MAXL) return;
    if (i == nactivity) nactivity++;
    copy(activity[i][0], 512, db); copy(activity[i][1], 512, licence ? licence : "");
    if (date && sscanf(date, "%4d.%2d.%2d", &y, &m, &d) == 3) snprintf(activity[i][2], 512, "%04d-%02d-%02d", y, m, d);
    else copy(activity[i][2], 512, date ? date : "");
}
EXPORT void GetActivityForJPK_BIURO(char *db, char *licence, char *date, char *listType, char *profileEnable, char *dbExists)
{
    (void)listType; (void)profileEnable;
    for (int i = 0; i < nactivity; i++)
        if (!strcasecmp(activity[i][0], db)) { copy(licence, 128, activity[i][1]); copy(date, 11, activity[i][2]); copy(dbExists, 4, "TAK"); return; }
    licence[0] = 0; date[0] = 0; copy(dbExists, 4, "NIE");
}

// Stand-in for the native plugin "itrainerplugins" (src/Plugins.cs): the app's local store of users,
// club sets, clubs, swings, best swings and settings, and the Bluetooth swing sensor. Written from
// the callers in src/; only the functions src calls are here. The sensor answers through the
// UnitySendMessage callback to the object that holds MemoryScript; the swings it reports are read
// from files in the folder named by the environment variable ITRAINER_SWING_DIR (format: README.md, "Swing files").
// The whole store is one text file in the data folder given by itp_setDataFolder.
#include <algorithm>
#include <cmath>
#include <cstdio>
#include <cstdlib>
#include <cstring>
#include <ctime>
#include <dlfcn.h>
#include <filesystem>
#include <fstream>
#include <locale>
#include <map>
#include <set>
#include <sstream>
#include <string>
#include <vector>

namespace fs = std::filesystem;
typedef std::map<std::string, std::string> Rec;
typedef void (*SendFn)(const char* obj, const char* method, const char* msg);

static const char* kMemoryObject = "MemoryObject"; // the GameObject that holds MemoryScript
static const char* kMainObject = "MainRootManagerScript"; // the GameObject that holds MainRootManagerScript
static const char* kStoreName = "itrainer_store.txt";

// ---------------------------------------------------------------- text helpers
static std::string S(const char* s) { return s ? s : ""; }
static char* ret(const std::string& s) { return strdup(s.c_str()); } // .NET frees it with free()
static std::string itos(long v) { return std::to_string(v); }
static int toi(const std::string& s) { return (int)std::strtol(s.c_str(), nullptr, 10); }
static std::string num(double v, int prec)
{
	std::ostringstream o;
	o.imbue(std::locale::classic());
	o.setf(std::ios::fixed);
	o.precision(prec);
	o << v;
	return o.str();
}
static double dbl(const std::string& s)
{
	std::istringstream i(s);
	i.imbue(std::locale::classic());
	double v = 0;
	i >> v;
	return i.fail() ? 0 : v;
}
static std::string trim(const std::string& s)
{
	size_t a = s.find_first_not_of(" \t\r\n"), b = s.find_last_not_of(" \t\r\n");
	return a == std::string::npos ? "" : s.substr(a, b - a + 1);
}
static std::vector<std::string> split(const std::string& s, char c)
{
	std::vector<std::string> out;
	std::string cur;
	std::istringstream i(s);
	while (std::getline(i, cur, c)) out.push_back(cur);
	return out;
}
static std::string esc(const std::string& s)
{
	std::string o;
	for (char c : s) o += c == '&' ? "&amp;" : c == '<' ? "&lt;" : c == '>' ? "&gt;" : std::string(1, c);
	return o;
}
static std::string unesc(std::string s)
{
	static const char* from[] = {"&lt;", "&gt;", "&quot;", "&apos;", "&amp;"};
	static const char* to[] = {"<", ">", "\"", "'", "&"};
	for (int k = 0; k < 5; k++)
		for (size_t p = 0; (p = s.find(from[k], p)) != std::string::npos; p++) s.replace(p, strlen(from[k]), to[k]);
	return s;
}
// Text of the first <name>...</name> in xml; "" for <name/> or when absent. found tells which.
static std::string tag(const std::string& xml, const std::string& name, bool* found = nullptr)
{
	if (found) *found = false;
	for (size_t p = 0; (p = xml.find("<" + name, p)) != std::string::npos; p++) {
		size_t q = p + 1 + name.size();
		if (q >= xml.size() || (xml[q] != '>' && xml[q] != '/' && xml[q] != ' ')) continue;
		size_t end = xml.find('>', q);
		if (end == std::string::npos) return "";
		if (found) *found = true;
		if (xml[end - 1] == '/') return "";
		size_t close = xml.find("</" + name + ">", end);
		return close == std::string::npos ? "" : unesc(xml.substr(end + 1, close - end - 1));
	}
	return "";
}
static std::string el(const std::string& name, const std::string& text) { return "<" + name + ">" + esc(text) + "</" + name + ">"; }

// ---------------------------------------------------------------- the store
static std::string gFolder;
static std::vector<Rec> gUsers, gSets, gClubs, gSwings;
static Rec gState; // user, mode (1 challenge), lang, next key counters
static struct { const char* name; std::vector<Rec>* table; } kTables[] = {
	{"user", &gUsers}, {"set", &gSets}, {"club", &gClubs}, {"swing", &gSwings}};

static std::string fieldEsc(const std::string& s)
{
	std::string o;
	for (char c : s) o += c == '\\' ? "\\\\" : c == '\t' ? "\\t" : c == '\n' ? "\\n" : c == '\r' ? "\\r" : std::string(1, c);
	return o;
}
static std::string fieldUnesc(const std::string& s)
{
	std::string o;
	for (size_t i = 0; i < s.size(); i++) {
		if (s[i] != '\\' || i + 1 == s.size()) { o += s[i]; continue; }
		char c = s[++i];
		o += c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
	}
	return o;
}
static std::string storePath() { return gFolder.empty() ? "" : (fs::path(gFolder) / kStoreName).string(); }

// One line per record: the table name, then key=value fields, tab-separated (\\, \t, \n escaped).
static void save()
{
	std::string path = storePath();
	if (path.empty()) return;
	std::ofstream f(path + ".tmp", std::ios::trunc);
	auto line = [&](const char* t, Rec& r) {
		f << t;
		for (auto& kv : r) f << '\t' << kv.first << '=' << fieldEsc(kv.second);
		f << '\n';
	};
	line("state", gState);
	for (auto& t : kTables)
		for (auto& r : *t.table) line(t.name, r);
	f.close();
	std::error_code ec;
	fs::rename(path + ".tmp", path, ec);
}
static void load()
{
	gUsers.clear(); gSets.clear(); gClubs.clear(); gSwings.clear(); gState.clear();
	std::ifstream f(storePath());
	std::string line;
	while (std::getline(f, line)) {
		std::vector<std::string> parts = split(line, '\t');
		if (parts.empty()) continue;
		Rec r;
		for (size_t i = 1; i < parts.size(); i++) {
			size_t eq = parts[i].find('=');
			if (eq != std::string::npos) r[parts[i].substr(0, eq)] = fieldUnesc(parts[i].substr(eq + 1));
		}
		if (parts[0] == "state") gState = r;
		for (auto& t : kTables)
			if (parts[0] == t.name) t.table->push_back(r);
	}
}
static int nextKey(const std::string& table, int first)
{
	int k = std::max(first, toi(gState["next_" + table]));
	gState["next_" + table] = itos(k + 1);
	return k;
}
static Rec* find(std::vector<Rec>& t, int key)
{
	for (auto& r : t)
		if (toi(r["key"]) == key) return &r;
	return nullptr;
}
static Rec* curUser() { return find(gUsers, toi(gState["user"])); }
static Rec* curClub()
{
	Rec* u = curUser();
	return u ? find(gClubs, toi((*u)["club"])) : nullptr;
}
static bool isChallenge() { return gState["mode"] == "1"; }
static Rec* setOf(Rec& club) { return find(gSets, toi(club["clubsetKey"])); }
static bool ownClub(Rec& club)
{
	Rec* s = setOf(club);
	return s && (*s)["user"] == gState["user"];
}

// ---------------------------------------------------------------- clubs
static const char* kClubFields[] = {"key", "name", "clubID", "clubsetKey", "length", "scale", "scaleCHS", "kick",
	"torqueAngle", "headmass", "shaftLength", "lieAngle", "loftAngle", "type", "flex"};
// The default bag of a new user: name, clubID, loft, lie (degrees), length (cm), torque (degrees), head mass (g).
static const struct { const char *name, *id; double loft, lie, length, torque, head; } kBag[] = {
	{"Driver", "d1", 10.5, 58.0, 115.6, 4.5, 200}, {"3 Wood", "3w", 15.0, 58.5, 109.2, 4.0, 212},
	{"5 Wood", "5w", 18.0, 59.0, 106.7, 3.8, 218}, {"3 Iron", "3i", 21.0, 60.0, 99.1, 3.0, 239},
	{"4 Iron", "4i", 24.0, 60.5, 97.8, 3.0, 246}, {"5 Iron", "5i", 27.0, 61.0, 96.5, 3.0, 253},
	{"6 Iron", "6i", 30.0, 61.5, 95.3, 3.0, 260}, {"7 Iron", "7i", 34.0, 62.0, 94.0, 3.0, 267},
	{"8 Iron", "8i", 38.0, 62.5, 92.7, 3.0, 274}, {"9 Iron", "9i", 42.0, 63.0, 91.4, 3.0, 281},
	{"Pitching Wedge", "pw", 46.0, 63.5, 90.2, 3.0, 288}, {"Sand Wedge", "sw", 56.0, 64.0, 89.5, 3.0, 298},
	{"Putter", "p1", 3.0, 70.0, 86.4, 2.5, 340}};

static std::string clubXml(Rec& c)
{
	std::string x;
	for (auto f : kClubFields) x += el(f, c[f]);
	return x;
}
static void setClubFields(Rec& c, const std::string& xml)
{
	for (auto f : kClubFields) {
		bool found;
		std::string v = tag(xml, f, &found);
		if (found && strcmp(f, "key") != 0) c[f] = v;
	}
}
static std::string clubsXml(bool (*pick)(Rec&, int), int arg)
{
	std::string x;
	int n = 0;
	for (auto& c : gClubs)
		if (pick(c, arg)) { x += "<club>" + clubXml(c) + "</club>"; n++; }
	return n ? "<iTrainer><clubs length=\"" + itos(n) + "\">" + x + "</clubs></iTrainer>" : "";
}
static int addSet(int userKey, const std::string& name)
{
	Rec s;
	s["key"] = itos(nextKey("set", 1));
	s["user"] = itos(userKey);
	s["name"] = name;
	gSets.push_back(s);
	return toi(s["key"]);
}
static void deleteClubsWhere(bool (*pick)(Rec&, int), int arg)
{
	gClubs.erase(std::remove_if(gClubs.begin(), gClubs.end(), [&](Rec& c) { return pick(c, arg); }), gClubs.end());
}
static bool inSet(Rec& c, int setKey) { return toi(c["clubsetKey"]) == setKey; }
static bool ofUser(Rec& c, int userKey)
{
	Rec* s = setOf(c);
	return s && toi((*s)["user"]) == userKey;
}

extern "C" {

char* getAllClubsetsWithLocUser()
{
	std::string x;
	int n = 0;
	for (auto& s : gSets)
		if (s["user"] == gState["user"]) { x += "<clubset>" + el("key", s["key"]) + el("name", s["name"]) + "</clubset>"; n++; }
	return ret(curUser() ? "<iTrainer><clubsets length=\"" + itos(n) + "\">" + x + "</clubsets></iTrainer>" : "");
}
// A set of the user's without clubs is a list of none (its table still offers +AddClub); "" is no such set.
char* getAllClubsWithClubsetKey(int setKey)
{
	Rec* s = find(gSets, setKey);
	std::string x = clubsXml(inSet, setKey);
	return ret(x.empty() && s && (*s)["user"] == gState["user"] ? "<iTrainer><clubs length=\"0\"></clubs></iTrainer>" : x);
}
char* getAllClubsWithLocUser() { return ret(clubsXml(ofUser, toi(gState["user"]))); }
char* getClubInfoWithKey(int key)
{
	Rec* c = find(gClubs, key);
	return ret(c ? "<iTrainer>" + clubXml(*c) + "</iTrainer>" : "");
}
int addClubset(const char* name)
{
	if (!curUser() || trim(S(name)).empty()) return 0;
	addSet(toi(gState["user"]), trim(S(name)));
	save();
	return 1;
}
int updateClubset(const char* xml)
{
	Rec* s = find(gSets, toi(tag(S(xml), "key")));
	if (!s || (*s)["user"] != gState["user"]) return 0;
	(*s)["name"] = tag(S(xml), "name");
	save();
	return 1;
}
int deleteClubset(int key)
{
	Rec* s = find(gSets, key);
	if (!s || (*s)["user"] != gState["user"]) return 0;
	deleteClubsWhere(inSet, key);
	gSets.erase(gSets.begin() + (s - &gSets[0]));
	save();
	return 1;
}
void addClub(const char* xml)
{
	Rec* u = curUser();
	if (!u) return;
	Rec c;
	setClubFields(c, S(xml));
	Rec* s = find(gSets, toi(c["clubsetKey"]));
	if (!s || (*s)["user"] != gState["user"]) { // no set chosen: the current club's set, else the first one
		Rec* cc = curClub();
		s = cc ? setOf(*cc) : nullptr;
		for (auto& t : gSets)
			if (!s && t["user"] == gState["user"]) s = &t;
		if (!s) s = find(gSets, addSet(toi(gState["user"]), "Set 1"));
		c["clubsetKey"] = (*s)["key"];
	}
	c["key"] = itos(nextKey("club", 1));
	gClubs.push_back(c);
	save();
}
int updateClub(const char* xml)
{
	Rec* c = find(gClubs, toi(tag(S(xml), "key")));
	if (!c || !ownClub(*c)) return 0;
	std::string set = (*c)["clubsetKey"];
	setClubFields(*c, S(xml));
	Rec* s = find(gSets, toi((*c)["clubsetKey"]));
	if (!s || (*s)["user"] != gState["user"]) (*c)["clubsetKey"] = set;
	save();
	return 1;
}
int deleteClubByKey(int key)
{
	Rec* c = find(gClubs, key);
	if (!c || !ownClub(*c)) return 0;
	gClubs.erase(gClubs.begin() + (c - &gClubs[0]));
	save();
	return 1;
}
int chooseClubByKey(int key)
{
	Rec* c = find(gClubs, key);
	Rec* u = curUser();
	if (!c || !u || !ownClub(*c)) return 0;
	(*u)["club"] = itos(key);
	save();
	return 1;
}
int getIsUserClubLeftSingle() // the current user has one club (or none) left
{
	int n = 0;
	for (auto& c : gClubs) n += ofUser(c, toi(gState["user"]));
	return n <= 1;
}

// ---------------------------------------------------------------- users and their settings
static const char* kUserFields[] = {"key", "email", "password", "userName", "age", "height", "weight", "gender",
	"bLeftHander", "unit", "isPlayAudio", "handicap"};

static Rec* userByEmail(const std::string& email)
{
	std::string e = email;
	std::transform(e.begin(), e.end(), e.begin(), ::tolower);
	for (auto& u : gUsers) {
		std::string o = u["email"];
		std::transform(o.begin(), o.end(), o.begin(), ::tolower);
		if (o == e) return &u;
	}
	return nullptr;
}

// Returns the new user's key (from 4 up, so it never equals the codes -1, 1, 2, 3 the callers test),
// 3 when the e-mail is taken, 2 when e-mail or password is missing. The new user becomes current.
int registerUser(const char* info)
{
	std::string x = S(info), email = trim(tag(x, "email")), pw = tag(x, "password");
	if (email.empty() || pw.empty()) return 2;
	if (userByEmail(email)) return 3;
	Rec u;
	int key = nextKey("user", 4);
	u["key"] = itos(key);
	u["email"] = email;
	u["password"] = pw;
	u["userName"] = email.substr(0, email.find('@'));
	u["age"] = "30"; u["height"] = "170"; u["weight"] = "70"; u["gender"] = "0"; u["bLeftHander"] = "0";
	u["unit"] = "0"; u["isPlayAudio"] = "1"; u["handicap"] = "0";
	u["defaultScreen"] = "DASHBOARD"; u["autoSwingAgain"] = "0"; u["screens"] = ""; u["nswing"] = "0";
	int set = addSet(key, "Set 1");
	for (auto& b : kBag) {
		Rec c;
		c["key"] = itos(nextKey("club", 1));
		c["name"] = b.name; c["clubID"] = b.id; c["clubsetKey"] = itos(set);
		c["length"] = num(b.length, 1); c["scale"] = "1.0"; c["scaleCHS"] = "1.1"; c["kick"] = "1";
		c["torqueAngle"] = num(b.torque, 1); c["headmass"] = num(b.head, 0); c["shaftLength"] = "1.1";
		c["lieAngle"] = num(b.lie, 1); c["loftAngle"] = num(b.loft, 1); c["type"] = ""; c["flex"] = "";
		if (!u.count("club")) u["club"] = c["key"];
		gClubs.push_back(c);
	}
	gUsers.push_back(u);
	gState["user"] = itos(key);
	save();
	return key;
}
int loginToAppWithUserInfo(const char* info)
{
	Rec* u = userByEmail(trim(tag(S(info), "email")));
	if (!u || (*u)["password"] != tag(S(info), "password")) return -1;
	gState["user"] = (*u)["key"];
	save();
	return toi((*u)["key"]);
}
int loginToApp(int key)
{
	if (!find(gUsers, key)) return 0;
	gState["user"] = itos(key);
	save();
	return 1;
}
char* getCurrUserInfo()
{
	Rec* u = curUser();
	if (!u) return ret("");
	std::string x;
	for (auto f : kUserFields) x += el(f, (*u)[f]);
	return ret("<iTrainer>" + x + "</iTrainer>");
}
int updateUser(const char* info)
{
	std::string x = S(info);
	Rec* u = find(gUsers, toi(tag(x, "key")));
	if (!u) u = curUser();
	if (!u) return 0;
	for (auto f : kUserFields) {
		bool found;
		std::string v = tag(x, f, &found);
		if (found && strcmp(f, "key") != 0 && (strcmp(f, "email") != 0 || !v.empty())) (*u)[f] = trim(v);
	}
	save();
	return 1;
}
void deleteUser(int key)
{
	Rec* u = find(gUsers, key);
	if (!u) return;
	deleteClubsWhere(ofUser, key);
	std::string k = itos(key);
	gSets.erase(std::remove_if(gSets.begin(), gSets.end(), [&](Rec& s) { return s["user"] == k; }), gSets.end());
	gSwings.erase(std::remove_if(gSwings.begin(), gSwings.end(), [&](Rec& s) { return s["user"] == k; }), gSwings.end());
	gUsers.erase(gUsers.begin() + (u - &gUsers[0]));
	// The current user gone, the first user left is current (the user list marks the current one).
	if (gState["user"] == k) gState["user"] = gUsers.empty() ? "" : gUsers[0]["key"];
	save();
}
// userImg: the user's portrait that the activity keeps in the data folder (portrait_<key>.img), else "(null)".
char* getAllLocUsers()
{
	std::string x;
	std::error_code ec;
	for (auto& u : gUsers) {
		std::string img = "portrait_" + u["key"] + ".img";
		x += "<user>" + el("key", u["key"]) + el("email", u["email"]) + el("userName", u["userName"]) + el("age", u["age"]) +
			el("height", u["height"]) + el("userImg", fs::exists(fs::path(gFolder) / img, ec) ? img : "(null)") + "</user>";
	}
	return ret("<iTrainer>" + x + "</iTrainer>");
}
int checkUserWithEmail(const char* email) { return userByEmail(trim(S(email))) == nullptr; }

static std::string userSetting(const char* name, const std::string& def)
{
	Rec* u = curUser();
	return u && u->count(name) ? (*u)[name] : def;
}
static void setUserSetting(const char* name, const std::string& v)
{
	Rec* u = curUser();
	if (!u) return;
	(*u)[name] = v;
	save();
}
void setUserNotFirstLogin(const char* xml) { setUserSetting("screens", S(xml)); }
char* checkUserIsFirstLogin() { return ret(userSetting("screens", "")); }
char* getLocUserDefaultScreen() { return ret(userSetting("defaultScreen", "DASHBOARD")); }
void setLocUserDefaultScreen(const char* s) { setUserSetting("defaultScreen", S(s)); }
void setLocUserBPlayAudio(int on) { setUserSetting("isPlayAudio", on ? "1" : "0"); }
int getLocUserBAutoSwingAgain() { return userSetting("autoSwingAgain", "0") == "1"; }
void setLocUserBAutoSwingAgain(int on) { setUserSetting("autoSwingAgain", on ? "1" : "0"); }
void SetLanguageType(const char* lang)
{
	gState["lang"] = S(lang);
	save();
}
void setSwingMode(int challenge)
{
	gState["mode"] = challenge ? "1" : "0";
	save();
}

} // extern "C"

// ---------------------------------------------------------------- swing files and masters
// The 31 values of swingData in the order MemoryScript.setSwingRecordValue reads them.
static const char* kData[31] = {"addrLie", "addrPress", "attackAngle", "bearing", "corrTwist", "impFaceAngle",
	"impLieAngle", "impPathAngle", "impShaftAngle", "impMph", "maxMph", "swingArc", "backMs", "downMs", "impRec",
	"sosRec", "tosRec", "impType", "reserved", "distance", "deviation", "launchH", "launchV", "spinH", "spinV",
	"ballSpeed", "lieAddr", "lieImpact", "leanAddr", "leanImp", "bLeftHand"};
enum { D_FACE = 5, D_PATH = 7, D_IMP = 9, D_MAX = 10, D_BACK = 12, D_DOWN = 13, D_TYPE = 17, D_DIST = 19, D_DEV = 20,
	D_BALL = 25, D_LIEADDR = 26 };
static const char* kPoints[5] = {"swingBack", "swingDown", "swingBackHand", "swingDownHand", "ballPoints"};
static const char* kAnchors[4] = {"UMBack90Index", "UMEndBackIndex", "UMDown90Index", "UMImpactIndex"};

struct SwingFile { Rec kv; std::string pts[5]; };

// Sections: [swingData] and [anchors] hold "name value" lines, the point sections hold x,y,z points
// separated by '|' or line ends; [master] (masters.txt only) starts a new swing with name and desc.
static std::vector<SwingFile> parseSwings(const std::string& path, bool masters)
{
	std::vector<SwingFile> out;
	std::ifstream f(path);
	if (!f) return out;
	if (!masters) out.emplace_back();
	std::string line, sec;
	while (std::getline(f, line)) {
		line = trim(line);
		if (line.empty() || line[0] == '#') continue;
		if (line[0] == '[') {
			sec = line.substr(1, line.find(']') - 1);
			if (masters && sec == "master") out.emplace_back();
			continue;
		}
		if (out.empty()) continue;
		SwingFile& s = out.back();
		int p = -1;
		for (int i = 0; i < 5; i++)
			if (sec == kPoints[i]) p = i;
		if (p >= 0) {
			for (auto& pt : split(line, '|'))
				if (!trim(pt).empty()) s.pts[p] += (s.pts[p].empty() ? "" : "|") + trim(pt);
		} else {
			size_t sp = line.find_first_of(" \t");
			s.kv[line.substr(0, sp)] = sp == std::string::npos ? "" : trim(line.substr(sp));
		}
	}
	return out;
}
static bool complete(SwingFile& s)
{
	for (int i = 0; i < 30; i++)
		if (i != 18 && !s.kv.count(kData[i])) return false;
	bool hands = s.kv.count("fileType") == 0 || s.kv["fileType"] != "7";
	for (auto a : kAnchors)
		if (hands && !s.kv.count(a)) return false;
	return !s.pts[0].empty() && !s.pts[1].empty();
}
static std::vector<std::string> values(Rec& sw) { return split(sw["data"], ','); }
static double val(Rec& sw, int i)
{
	std::vector<std::string> v = values(sw);
	return i < (int)v.size() ? dbl(v[i]) : 0;
}
static std::string swingDataXml(Rec& sw)
{
	std::vector<std::string> v = values(sw);
	std::string x;
	for (int i = 0; i < 31; i++) x += el(kData[i], i < (int)v.size() ? v[i] : "0");
	return "<swingData>" + x + "</swingData>";
}
// A parsed swing file as a stored swing: data (31 values), vec (the vectors XML), balls.
static Rec toRec(SwingFile& s)
{
	Rec r;
	for (int i = 0; i < 31; i++) {
		std::string v = s.kv.count(kData[i]) ? s.kv[kData[i]] : i == 30 ? "False" : "0";
		if (i == 30) v = (v == "True" || v == "true" || v == "1") ? "True" : "False";
		r["data"] += (i ? "," : "") + v;
	}
	std::string ft = s.kv.count("fileType") ? s.kv["fileType"] : "8", x = "<iTrainer><swingVectors>";
	for (int i = 0; i < 4; i++) x += el(kPoints[i], s.pts[i]);
	x += "</swingVectors>" + el("fileType", ft);
	for (auto a : kAnchors) x += el(a, s.kv.count(a) ? s.kv[a] : "0");
	x += el("lieaddr", s.kv["lieAddr"]) + el("lieimp", s.kv["lieImpact"]) + el("leanaddr", s.kv["leanAddr"]) +
		el("leanimp", s.kv["leanImp"]) + "</iTrainer>";
	r["vec"] = x;
	r["balls"] = s.pts[4];
	r["name"] = s.kv["name"];
	r["desc"] = s.kv["desc"];
	return r;
}
static std::string ballsXml(Rec& sw) { return "<iTrainer>" + el("ballPoints", sw["balls"]) + "</iTrainer>"; }

static std::string libFolder()
{
	Dl_info info;
	if (!dladdr((void*)&libFolder, &info) || !info.dli_fname) return ".";
	return fs::path(info.dli_fname).parent_path().string();
}
// The pro masters, read from masters.txt beside the loaded library; keys 1..N.
static std::vector<Rec>& proMasters()
{
	static std::vector<Rec> pros;
	static bool loaded = false;
	if (!loaded) {
		loaded = true;
		for (auto& s : parseSwings((fs::path(libFolder()) / "masters.txt").string(), true))
			if (complete(s)) {
				pros.push_back(toRec(s));
				pros.back()["key"] = itos(pros.size());
			}
	}
	return pros;
}
static const int kBestBase = 100000; // master key of a user's best swing = kBestBase + swing key

// The master of the key, else the first pro. Fills name and key.
static bool masterOf(int key, Rec& m)
{
	Rec* u = curUser();
	Rec* best = key > kBestBase ? find(gSwings, key - kBestBase) : nullptr;
	if (best && (*best)["user"] == gState["user"]) {
		m = *best;
		m["name"] = (*u)["userName"] + " " + (*best)["clubName"];
		m["key"] = itos(key);
		return true;
	}
	std::vector<Rec>& pros = proMasters();
	if (pros.empty()) return false;
	m = key >= 1 && key <= (int)pros.size() ? pros[key - 1] : pros[0];
	return true;
}
// The master of the current user: the one chosen, else the first pro.
static bool chosenMaster(Rec& m)
{
	Rec* u = curUser();
	return masterOf(u ? toi((*u)["master"]) : 0, m);
}
static void send(const char* method, const std::string& msg); // the sensor's, below
// A swing's ball points and, for a challenge swing, the master it was swung against, as MemoryScript takes them.
static void sendFlightAndMaster(Rec& sw)
{
	send("setUserBallPointData", ballsXml(sw));
	Rec m;
	if (sw["mode"] == "1" && masterOf(toi(sw["masterKey"]), m)) {
		send("setMasterInfoData", "<iTrainer>" + swingDataXml(m) + "</iTrainer>");
		send("setMasterVectorsData", m["vec"]);
		send("setMasterBallPointData", ballsXml(m));
	}
}
// The challenge score of a swing against its master, as SwingDataTool computes it.
static int score(Rec& sw, Rec& m)
{
	int idx[4] = {D_BACK, D_DOWN, D_IMP, D_BALL}, total = 0;
	for (int i : idx) {
		double a = std::fabs(val(sw, i)), b = std::fabs(val(m, i));
		total += std::max(a, b) > 0 ? (int)(100 * std::min(a, b) / std::max(a, b)) : 0;
	}
	double face = std::fabs(val(sw, D_FACE) - val(m, D_FACE)) * 180 / M_PI;
	double path = std::fabs(val(sw, D_PATH) - val(m, D_PATH)) * 180 / M_PI;
	total += face < 5 ? (int)((5 - face) * 20) : 0;
	total += path < 10 ? (int)((10 - path) * 10) : 0;
	return total / 6;
}

// ---------------------------------------------------------------- swing records and statistics
static std::string gCurSwing, gBackupSwing; // the swing the result screens show (best-swing calls act on it)

static std::string dateOf(Rec& sw, bool withTime)
{
	time_t t = (time_t)std::strtoll(sw["time"].c_str(), nullptr, 10);
	struct tm tm;
	localtime_r(&t, &tm);
	char b[64];
	if (withTime)
		snprintf(b, sizeof b, "%04d-%02d-%02d %02d:%02d%s", tm.tm_year + 1900, tm.tm_mon + 1, tm.tm_mday,
			tm.tm_hour % 12 ? tm.tm_hour % 12 : 12, tm.tm_min, tm.tm_hour < 12 ? "am" : "pm");
	else
		snprintf(b, sizeof b, "%04d-%02d-%02d", tm.tm_year + 1900, tm.tm_mon + 1, tm.tm_mday);
	return b;
}
static bool mine(Rec& sw) { return sw["user"] == gState["user"]; }
static Rec* curSwing()
{
	Rec* sw = find(gSwings, toi(gCurSwing));
	return sw && mine(*sw) ? sw : nullptr;
}
// The current user's latest swings (newest first) with the club of the current swing, else the current club.
static std::vector<Rec*> recent()
{
	std::vector<Rec*> out;
	Rec* cur = curSwing();
	Rec* c = curClub();
	std::string club = cur ? (*cur)["club"] : c ? (*c)["key"] : "";
	for (auto it = gSwings.rbegin(); !club.empty() && it != gSwings.rend() && out.size() < 10; ++it)
		if (mine(*it) && (*it)["club"] == club) out.push_back(&*it);
	return out;
}
// Consistency in whole percent: 100 less 500 x the coefficient of variation, or for angles
// (degrees) 100 less 10 x the standard deviation; 100 for a single swing.
static int consistency(const std::vector<double>& v, bool angle)
{
	if (v.size() < 2) return 100;
	double mean = 0, sd = 0;
	for (double x : v) mean += x / v.size();
	for (double x : v) sd += (x - mean) * (x - mean) / v.size();
	sd = std::sqrt(sd);
	double c = angle ? 100 - 10 * sd : std::fabs(mean) < 1e-9 ? 0 : 100 - 500 * sd / std::fabs(mean);
	return (int)std::lround(std::max(0.0, std::min(100.0, c)));
}
static std::string block(const char* name, Rec& sw, const std::string& fields)
{
	return "<" + std::string(name) + ">" + el("swingID", sw["num"]) + el("swingKey", sw["key"]) +
		el("swingMode", sw["mode"]) + fields + "</" + name + ">";
}
static double speed(Rec& sw) { return std::fabs(val(sw, toi(values(sw)[D_TYPE]) == 1 ? D_MAX : D_IMP)); }
static std::string openClosed(double deg) { return num(std::fabs(deg), 1) + (deg < 0 ? "| Closed" : "| Open"); }

extern "C" {

char* getAllDateContainSwingRecord(int mode) // 0 challenge, 1 expert
{
	std::vector<std::string> dates;
	for (auto& sw : gSwings)
		if (mine(sw) && (sw["mode"] == "1") == (mode == 0)) dates.push_back(dateOf(sw, false));
	std::sort(dates.rbegin(), dates.rend());
	dates.erase(std::unique(dates.begin(), dates.end()), dates.end());
	std::string x;
	for (auto& d : dates) x += el("datetime", d);
	return ret("<iTrainer><datetimes>" + x + "</datetimes></iTrainer>");
}
char* getAllSwingRecordByDay(const char* date, int type, int mode)
{
	std::string x;
	int n = 0;
	for (auto it = gSwings.rbegin(); it != gSwings.rend(); ++it) {
		Rec& sw = *it;
		if (!mine(sw) || (sw["mode"] == "1") != (mode == 0) || dateOf(sw, false) != S(date)) continue;
		x += "<swing>" + el("key", sw["key"]) + el("datetime", dateOf(sw, true)) + el("impMph", num(val(sw, D_IMP), 2)) +
			el("maxMph", num(val(sw, D_MAX), 2)) + el("clubName", sw["clubName"]) + el("clubLength", sw["clubLength"]) +
			el("score", sw["score"]) + "</swing>";
		n++;
	}
	return ret("<iTrainer><swings length=\"" + itos(n) + "\">" + x + "</swings></iTrainer>");
}
char* getSwingRecordWithKey(int key)
{
	Rec* sw = find(gSwings, key);
	if (!sw || !mine(*sw)) return ret("");
	gCurSwing = (*sw)["key"];
	return ret("<iTrainer>" + swingDataXml(*sw) + "</iTrainer>");
}
// vectors XML & club XML & master name; '&' would break the callers' split, so none is sent.
// The ball points and the master follow as messages, as after a live swing.
char* getAllSwingLinesWithKey(int key)
{
	Rec* sw = find(gSwings, key);
	if (!sw || !mine(*sw)) return ret("");
	sendFlightAndMaster(*sw);
	std::string name = (*sw)["clubName"], master = (*sw)["master"];
	std::replace(name.begin(), name.end(), '&', '+');
	std::replace(master.begin(), master.end(), '&', '+');
	return ret((*sw)["vec"] + "&<iTrainer><clubInfo>" + el("clubName", name) + el("clubLoft", (*sw)["clubLoft"]) +
		"</clubInfo></iTrainer>&" + master);
}
void deleteSwingWithKey(int key)
{
	Rec* sw = find(gSwings, key);
	if (!sw || !mine(*sw)) return;
	gSwings.erase(gSwings.begin() + (sw - &gSwings[0]));
	save();
}
void backupSwingID() { gBackupSwing = gCurSwing; }
void resetSwingID() { gCurSwing = gBackupSwing; }
int getCurSwingIDInSwing()
{
	Rec* sw = find(gSwings, toi(gCurSwing));
	return sw ? toi((*sw)["num"]) : 0;
}

char* getRecentClubHeadSpeedData()
{
	std::vector<Rec*> r = recent();
	if (r.empty()) return ret("");
	std::vector<double> imp, mx;
	std::string x;
	int eff = 0;
	for (Rec* sw : r) {
		double i = std::fabs(val(*sw, D_IMP)), m = std::fabs(val(*sw, D_MAX));
		int e = m > 0 ? (int)std::lround(100 * std::min(i, m) / m) : 0;
		imp.push_back(i); mx.push_back(m); eff += e;
		x += block("speedBlock", *sw, el("impactMph", num(i, 1)) + el("impactKmh", num(i * 1.609344, 1)) +
			el("impactMs", num(i * 0.44704, 1)) + el("maxMph", num(m, 1)) + el("maxKmh", num(m * 1.609344, 1)) +
			el("maxMs", num(m * 0.44704, 1)) + el("efficiency", itos(e)));
	}
	int a = consistency(imp, false), b = consistency(mx, false);
	return ret("<iTrainer><swingRecords>" + x + "</swingRecords>" + el("impactSpeedConsistency", itos(a)) +
		el("maximumSpeedConsistency", itos(b)) + el("overallConsistency", itos((a + b) / 2)) +
		el("averageEfficiency", itos(eff / (int)r.size())) + "</iTrainer>");
}
char* getRecentSwingTimingData()
{
	std::vector<Rec*> r = recent();
	if (r.empty()) return ret("");
	std::vector<double> back, down, ratio;
	std::string x;
	for (Rec* sw : r) {
		double b = val(*sw, D_BACK) / 1000, d = val(*sw, D_DOWN) / 1000, q = d > 0 ? b / d : 0;
		back.push_back(b); down.push_back(d); ratio.push_back(q);
		x += block("swingTimingBlock", *sw, el("rearTime", num(b, 2)) + el("targetTime", num(d, 2)) + el("ratio", num(q, 2)));
	}
	int a = consistency(back, false), b = consistency(down, false), c = consistency(ratio, false);
	return ret("<iTrainer><swingRecords>" + x + "</swingRecords>" + el("rearTimeConsistency", itos(a)) +
		el("targetTimeConsistency", itos(b)) + el("ratioConsistency", itos(c)) +
		el("overallConsistency", itos((a + b + c) / 3)) + "</iTrainer>");
}
char* getRecentImpactZoneData()
{
	std::vector<Rec*> r = recent();
	if (r.empty()) return ret("");
	std::vector<double> face, f2p, path;
	std::string x;
	for (Rec* sw : r) {
		double f = val(*sw, D_FACE) * 180 / M_PI, p = val(*sw, D_PATH) * 180 / M_PI;
		face.push_back(f); f2p.push_back(f - p); path.push_back(p);
		x += block("impactZoneBlock", *sw, el("faceToTarget", openClosed(f)) + el("faceToPath", openClosed(f - p)) +
			el("path", num(std::fabs(p), 1) + (p > 0 ? "| In to Out" : "| Out to In")) + el("speed", num(speed(*sw), 1)));
	}
	return ret("<iTrainer><swingRecords>" + x + "</swingRecords>" + el("faceToTargetConsistency", itos(consistency(face, true))) +
		el("faceToPathConsistency", itos(consistency(f2p, true))) + el("pathConsistency", itos(consistency(path, true))) +
		"</iTrainer>");
}
char* getRecentCarryDistanceData()
{
	std::vector<Rec*> r = recent();
	if (r.empty()) return ret("");
	std::string x;
	std::vector<double> dist, dev;
	for (size_t i = 0; i < r.size(); i++) {
		dist.push_back(val(*r[i], D_DIST)); dev.push_back(val(*r[i], D_DEV));
		x += "<swingCarryRecord key='" + itos(i) + "'>" + el("carryDistance", num(dist.back(), 1)) +
			el("deviation", num(dev.back(), 1)) + "</swingCarryRecord>";
	}
	auto stats = [](const char* name, std::vector<double>& v) {
		double sum = 0;
		for (double d : v) sum += d;
		return "<" + std::string(name) + ">" + el("min", num(*std::min_element(v.begin(), v.end()), 1)) +
			el("max", num(*std::max_element(v.begin(), v.end()), 1)) + el("avg", num(sum / v.size(), 1)) + "</" + name + ">";
	};
	return ret("<iTrainer><swingCarryRecords>" + x + "</swingCarryRecords>" + stats("distanceStatistics", dist) +
		stats("deviationStatistics", dev) + "</iTrainer>");
}

// ---------------------------------------------------------------- best swings and masters
int checkTargetClubAlreadyInMasters()
{
	Rec* cur = curSwing();
	Rec* c = curClub();
	std::string club = cur ? (*cur)["club"] : c ? (*c)["key"] : "";
	for (auto& sw : gSwings)
		if (mine(sw) && sw["best"] == "1" && sw["club"] == club) return 1;
	return 0;
}
int checkIsAlreadyInMasters()
{
	Rec* cur = curSwing();
	return cur && (*cur)["best"] == "1";
}
int setCurrentSwingToBest() // one best swing per club: it replaces the club's earlier one
{
	Rec* cur = curSwing();
	if (!cur) return 0;
	for (auto& sw : gSwings)
		if (mine(sw) && sw["club"] == (*cur)["club"]) sw["best"] = "0";
	(*cur)["best"] = "1";
	save();
	return 1;
}
char* getAllMasterInfo(int isRealMaster)
{
	std::string x;
	int n = 0;
	auto add = [&](const std::string& key, const std::string& name, const std::string& desc) {
		x += "<master>" + el("masterKey", key) + el("masterName", name) + el("masterDesc", desc) + el("masterImg", "") + "</master>";
		n++;
	};
	if (isRealMaster)
		for (auto& m : proMasters()) add(m["key"], m["name"], m["desc"]);
	else if (Rec* u = curUser())
		for (auto& sw : gSwings)
			if (mine(sw) && sw["best"] == "1")
				add(itos(kBestBase + toi(sw["key"])), (*u)["userName"] + " " + sw["clubName"], sw["clubName"] + ", " + dateOf(sw, false));
	return ret(n ? "<iTrainer><masters length=\"" + itos(n) + "\">" + x + "</masters></iTrainer>" : "");
}
void selectMasterWithKey(int key) { setUserSetting("master", itos(key)); }

// ---------------------------------------------------------------- video (plain stand-in values)
static bool gVideoSwitch, gVideoPlaying, gVideoShown, gPreview;
static float gVideoPos; // fraction 0..1 of the current swing's video
static const float kFrame = 1.0f / 60; // one frame of a two-second clip at 30 fps

void SetVideoSwitch(int on) { gVideoSwitch = on; }
int checkHasVideo()
{
	Rec* sw = curSwing();
	return sw && (*sw)["video"] == "1";
}
void showVideoConfirmWindow(int fullScreen) { gPreview = true; }
void hideVideoConfirmWindow() { gPreview = false; }
void showVideo() { gVideoShown = checkHasVideo(); }
void hideVideo() { gVideoShown = false; }
void resetVideoPath() { gVideoPos = 0; gVideoPlaying = false; }
void quitVideo() { gVideoPos = 0; gVideoPlaying = gVideoShown = false; }
void playVideo() { gVideoPlaying = gVideoShown; }
void pauseVideo() { gVideoPlaying = false; }
void FFVideo() { gVideoPos = std::min(1.0f, gVideoPos + kFrame); }
void REWVideo() { gVideoPos = std::max(0.0f, gVideoPos - kFrame); }
void LOCATEVideo(float fraction) { gVideoPos = std::max(0.0f, std::min(1.0f, fraction)); }

} // extern "C"

// ---------------------------------------------------------------- the sensor
static SendFn gSend;
static bool gConnected;
enum Phase { P_IDLE, P_WAIT, P_GOT, P_STATS, P_FILE, P_AGAIN };
static Phase gPhase = P_IDLE;
static Rec gPending; // the swing being reported
static std::set<std::string> gConsumed;
static const char* kFirmware = "1.0.0";

static void sendTo(const char* obj, const char* method, const std::string& msg)
{
	if (gSend) gSend(obj, method, msg.c_str());
}
static void send(const char* method, const std::string& msg) { sendTo(kMemoryObject, method, msg); }
static void info(const char* action, const char* state, bool special = false)
{
	send("setInfoData", "<iTrainer>" + el("action", action) + el("state", state) + el("special", special ? "1" : "0") + "</iTrainer>");
}
static void notify(int state, bool completed)
{
	send("notifyLocalState", "<iTrainer>" + el("state", itos(state)) + el("info", completed ? "completed" : "uncompleted") + "</iTrainer>");
}
static bool linked()
{
	if (!gConnected) send("ShowBTStatus", "<iTrainer><key>0</key></iTrainer>"); // connection failed
	return gConnected;
}
// The next swing file (name order) in ITRAINER_SWING_DIR; it is consumed (renamed to *.done) when taken.
static bool nextSwingFile(std::string& path, bool take = true)
{
	const char* dir = getenv("ITRAINER_SWING_DIR");
	std::error_code ec;
	if (!dir || !*dir || !fs::is_directory(dir, ec)) return false;
	std::vector<std::string> names;
	for (auto& e : fs::directory_iterator(dir, ec)) {
		std::string n = e.path().filename().string();
		if (e.is_regular_file(ec) && n[0] != '.' && e.path().extension() != ".done" && !gConsumed.count(e.path().string()))
			names.push_back(e.path().string());
	}
	if (names.empty()) return false;
	path = *std::min_element(names.begin(), names.end());
	if (!take) return true;
	fs::rename(path, path + ".done", ec);
	if (ec) gConsumed.insert(path);
	else path += ".done";
	return true;
}

extern "C" {

void itp_setSendMessage(SendFn cb) { gSend = cb; }
void itp_setDataFolder(const char* path)
{
	gFolder = S(path);
	std::error_code ec;
	if (!gFolder.empty()) fs::create_directories(gFolder, ec);
	load();
}
void initAppData() { gPhase = P_IDLE; gPending.clear(); }

void getConn()
{
	gConnected = true;
	send("stateReported", "<iTrainer><State>true</State></iTrainer>");
	send("firmwareReport", kFirmware);
	send("ShowBTStatus", "<iTrainer><key>4</key></iTrainer>");
	send("callToSendBattery", ""); // MemoryScript's battery poll runs while the sensor is connected
}
void getDisConn()
{
	gConnected = false;
	gPhase = P_IDLE;
	send("stateReported", "<iTrainer><State>false</State></iTrainer>");
}
int checkConnection() { return gConnected; }
void ShowBluetoothAccessoryPicker() // the picker closes at once, with the sensor chosen
{
	if (!gConnected) getConn();
	sendTo(kMainObject, "ReceiveBtActiviyExit", "");
}
void HideWebView() {}
void getBatteryUsageLevel()
{
	if (gConnected) send("SetBatteryLevel", "<iTrainer><battery><voltage>3.92</voltage></battery></iTrainer>");
}
char* GetCurAppVer() { return ret("1.0.0"); }
char* GetCurAppFirmware() { return ret(kFirmware); }
// A licence check: the caller compares the upper-cased last two characters of the typed code with
// the last two of this one, which are lower case, so no input can match.
char* getAuthCode(const char* serialNum) { return ret("unlicensed-zz"); }

// Only a restart is answered (clean with special 1 makes MemoryScript choose the club again), and a
// connected sensor restarts the battery poll that clearState cancelled.
void cancelBTAction(int isAutoRestart)
{
	gPhase = P_IDLE;
	gPending.clear();
	if (isAutoRestart) info("clean", "success", true);
	if (gConnected) send("callToSendBattery", "");
}
void clearBTcommands() { gPhase = P_IDLE; gPending.clear(); }
void setTimeAction()
{
	if (linked()) info("settime", "success");
}
void setClubAction()
{
	if (!linked()) return;
	if (curClub()) info("setclub", "success");
	else send("showErrorInfo", "<iTrainer><state>3</state><retryTime>3</retryTime></iTrainer>");
}
void bearingAction()
{
	if (linked()) info("calibrate", "success");
}
void addressAction()
{
	if (!linked()) return;
	gPhase = P_WAIT;
	gPending.clear();
	info("address", "success");
	notify(6, false);
}
void swingAction()
{
	if (!linked()) return;
	gPhase = P_WAIT;
	notify(6, false);
}
// Polled while MemoryScript waits for a swing: a waiting file is the swing, else none yet. After a swing
// with auto swing-again (the result screen open by then), a waiting file makes the sensor address again.
void getAnaState(int lastState)
{
	std::string path;
	if (gPhase == P_AGAIN) {
		if (nextSwingFile(path, false)) { gPhase = P_WAIT; info("address", "success"); }
		notify(6, false);
		return;
	}
	if (gPhase != P_WAIT) return;
	if (!nextSwingFile(path)) { notify(6, false); return; }
	std::vector<SwingFile> s = parseSwings(path, false);
	if (s.empty() || !complete(s[0])) { // an unreadable swing: the sensor reports a failed swing
		gPhase = P_IDLE;
		info("swing", "failedswing");
		return;
	}
	gPending = toRec(s[0]);
	gPhase = P_GOT;
	notify(9, true);
}
// The swing's values: stored with the user, club, mode and time, then sent as committedswing.
void getSwingStats()
{
	if (gPhase != P_GOT) return;
	Rec& sw = gPending;
	Rec* u = curUser();
	Rec* c = curClub();
	sw["mode"] = isChallenge() ? "1" : "0";
	sw["video"] = gVideoSwitch ? "1" : "0";
	sw["best"] = "0";
	if (isChallenge()) {
		Rec m;
		if (chosenMaster(m)) { sw["master"] = m["name"]; sw["masterKey"] = m["key"]; sw["score"] = itos(score(sw, m)); }
	}
	if (u) {
		sw["key"] = itos(nextKey("swing", 1));
		sw["user"] = (*u)["key"];
		sw["num"] = (*u)["nswing"] = itos(toi((*u)["nswing"]) + 1);
		sw["time"] = itos((long)time(nullptr));
		if (c) { sw["club"] = (*c)["key"]; sw["clubName"] = (*c)["name"]; sw["clubLength"] = (*c)["length"]; sw["clubLoft"] = (*c)["loftAngle"]; }
		Rec stored = sw;
		stored.erase("name"); stored.erase("desc");
		gSwings.push_back(stored);
		gCurSwing = sw["key"];
		save();
	}
	gPhase = P_STATS;
	send("setInfoData", "<iTrainer><action>swing</action><state>committedswing</state>" + swingDataXml(sw) + "</iTrainer>");
	notify(10, true);
}
void getSwingFile()
{
	if (gPhase != P_STATS) return;
	gPhase = P_FILE;
	notify(12, false);
}
// The swing file's upload, its vectors and ball points (and the master's in challenge mode), then
// the result screen. With auto swing-again the sensor is polled on, to address again for the next swing.
void startGetFile()
{
	if (gPhase != P_FILE) return;
	const int chunks = 5;
	for (int i = 0; i < chunks; i++) // chunk index: the caller shows index / (total - 1)
		send("setInfoData", "<iTrainer><action>swing</action><state>committedswing</state><uploadProgress>" +
			el("current", itos(i)) + el("total", itos(chunks)) + "</uploadProgress></iTrainer>");
	send("setVectorsData", gPending["vec"]);
	sendFlightAndMaster(gPending);
	info("swing", "success");
	gPending.clear();
	gPhase = P_IDLE;
	if (userSetting("autoSwingAgain", "0") == "1") {
		gPhase = P_AGAIN;
		notify(6, false);
	}
}

} // extern "C"

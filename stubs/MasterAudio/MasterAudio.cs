// Stand-in for the MasterAudio sound library (DarkTonic.MasterAudio): the pages that import its
// namespace call none of its types, and the game plays its sounds through MusicMgr.
namespace DarkTonic.MasterAudio { }

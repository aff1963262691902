// Stand-in for the production web site's menu script; the stand-in top menu needs nothing from it.

// Client script of the GalsaBex navigation. Each instance is known by its key k: its settings
// object is window[k+'L'] (uid, apb, evs, csp, esp, ccp), its hidden fields are n_k_vs (opened
// items, ",id,id,"), sn_k_vs (the selected item, ",id,") and s_k_vs (the scroll position, "x,y").
var nv={
	// A setting of the instance k.
	g:function(k,n){var o=window[k+'L'];return o?o[k+n]:null;},
	f:function(n){return document.getElementById(n);},
	// Called by the instance's init script; the markup follows the script, so the work waits for the page.
	i:function(k,n){
		var r=function(){nv.r(k);};
		if(window.addEventListener){window.addEventListener('load',r,false);}else{window.attachEvent('onload',r);}
	},
	// Restores the scroll position and keeps it up to date.
	r:function(k){
		var m=nv.f(nv.g(k,'uid')),s=nv.f('s_'+k+'_vs');
		if(!m||!s){return;}
		var xy=s.value.split(',');
		m.scrollLeft=parseInt(xy[0],10)||0;
		m.scrollTop=parseInt(xy[1],10)||0;
		m.onscroll=function(){nv.v(k,'s',m.scrollLeft+','+m.scrollTop);};
	},
	// Writes a hidden field when the instance keeps its state.
	v:function(k,n,val){var h=nv.f(n+'_'+k+'_vs');if(h&&nv.g(k,'evs')){h.value=val;}},
	// Opens or closes the branch of item id.
	t:function(k,id){
		var c=nv.f(k+'_c_'+id);
		if(!c){return;}
		var o=c.style.display=='none';
		if(o&&nv.g(k,'esp')){
			var b=c.parentNode.parentNode.childNodes;
			for(var j=0;j<b.length;j++){
				var d=b[j].childNodes||[];
				for(var q=0;q<d.length;q++){
					var x=d[q];
					if(x.id&&x!=c&&x.id.indexOf(k+'_c_')==0&&x.style.display!='none'){nv.o(k,x.id.substring(k.length+3),false);}
				}
			}
		}
		nv.o(k,id,o);
	},
	// Shows (o true) or hides the branch of item id and records it in n_k_vs.
	o:function(k,id,o){
		var c=nv.f(k+'_c_'+id),t=nv.f(k+'_t_'+id),h=nv.f('n_'+k+'_vs');
		c.style.display=o?'block':'none';
		if(t){
			if(t.tagName=='IMG'){t.src=o?t.src.replace('mClose.gif','mOpen.gif'):t.src.replace('mOpen.gif','mClose.gif');}
			else{t.innerHTML=o?'-':'+';}
		}
		if(h){
			var l=h.value.replace(','+id+',',',');
			nv.v(k,'n',o?l+id+',':l);
		}
	},
	// Selects item id, then calls the client procedure and posts back as the instance asks.
	c:function(k,id){
		var p=nv.g(k,'ccp')||'',h=nv.f('sn_'+k+'_vs');
		if(h){
			var ids=h.value.split(',');
			for(var j=0;j<ids.length;j++){var e=nv.f(k+'_s_'+ids[j]);if(ids[j]!=''&&e){e.className=p+'Text';}}
		}
		var s=nv.f(k+'_s_'+id);
		if(s){s.className=p+'TextSel';}
		nv.v(k,'sn',','+id+',');
		var uid=nv.g(k,'uid'),csp=nv.g(k,'csp');
		if(csp&&window[csp]){window[csp](uid,id);}
		if(nv.g(k,'apb')){__doPostBack(uid,id);}
	}
};

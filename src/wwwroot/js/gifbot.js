// The client's own browser functions: dragging the placement visual and the volume tests.

function SetupDrag(elementId, containerId, contain) {
   var element = document.getElementById(elementId);
   var container = document.getElementById(containerId);
   if (!element || !container) {
      return;
   }

   element.onpointerdown = function (down) {
      var startX = down.clientX - element.offsetLeft;
      var startY = down.clientY - element.offsetTop;
      element.setPointerCapture(down.pointerId);
      element.onpointermove = function (move) {
         var left = move.clientX - startX;
         var top = move.clientY - startY;
         if (contain) {
            left = Math.min(Math.max(left, 0), container.clientWidth - element.offsetWidth);
            top = Math.min(Math.max(top, 0), container.clientHeight - element.offsetHeight);
         }
         element.style.left = left + "px";
         element.style.top = top + "px";
      };
      element.onpointerup = function () {
         element.onpointermove = null;
      };
   };
}

function SetupElementDrag(elementId, containerId, scalar, visualType) {
   SetupDrag(elementId, containerId, true);
}

function SetupElementDragWithNoContainment(elementId, containerId, scalar, visualType) {
   SetupDrag(elementId, containerId, false);
}

function GetElementTop(elementId) {
   return document.getElementById(elementId).style.top;
}

function GetElementLeft(elementId) {
   return document.getElementById(elementId).style.left;
}

// Runs after the component has re-rendered, then tells the server where the visual now sits,
// in real (unscaled) pixels.
function ForceUpdateDisplay(elementId, scalar, visualType) {
   setTimeout(function () {
      var top = Math.round(parseFloat(GetElementTop(elementId) || "0") / scalar);
      var left = Math.round(parseFloat(GetElementLeft(elementId) || "0") / scalar);
      fetch("utility/updatevisual?visualType=" + visualType + "&top=" + top + "&left=" + left + "&scalar=" + scalar + "&updateclient=true");
   }, 50);
}

function TestAudioVolume(url, volume) {
   var audio = new Audio(url);
   audio.volume = volume / 100;
   audio.play();
}

function TestVideoVolume(elementId, url, volume) {
   var video = document.getElementById(elementId);
   video.src = url;
   video.volume = volume / 100;
   video.play();
}

function StopTestVideoVolume(elementId) {
   var video = document.getElementById(elementId);
   video.pause();
   video.currentTime = 0;
}
